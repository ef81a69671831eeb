using Rpg.Battle.Data;

namespace Rpg.Battle
{
	/// <summary>
	/// オーブの効果を、各係数を込みでフィルタしたデータを返す
	/// </summary>
	public class OrbEffectFilter
	{
		private class OrbInfo
		{
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OrbEffectFilter( HunterProfile profile )
		{
		}
		
		/*-----------------------------------------
		 * 連携変数概算計算
		 -----------------------------------------*/
		/// <summary>
		/// 2発目以降の係数を調査する
		/// </summary>
		public int BiAttackFilter(int effectValue)
		{
			// Returns the value unchanged, as do the other filters in this class.
			return effectValue;
		}
		
		/// <summary>
		/// ギア変身スキルでの起動率調査
		/// </summary>
		public int GearBurstInvokeRateFilter(GearType gearType, int invokeRate) 
		{
			return invokeRate ;
		}

		/// <summary>
		/// 能力確認をする
		/// </summary>
		public float AbilityFilter(float effectValue)
		{
			return effectValue ;
		}
	}
}
