namespace Simulation
{
	/// <summary>
	/// カリング用レイヤー番号 (SimHunterUtil.GetCullingLayerName に渡す). HR is the layer of the
	/// first premium gacha's models on the gacha top (SimGachaTopView counts its layers from 0).
	/// </summary>
	public static class SimHunterType
	{
		public const int HR = 0;
	}
}
