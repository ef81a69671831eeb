namespace Simulation
{
	///<summary>
	///素材アイテム情報
	///</summary>
	public class SimJsonRecipeData
	{
		///<summary>
		///マスタアイテムID
		///</summary>
		public int itemId;
		///<summary>
		///素材アイテムの必要数
		///</summary>
		public int num;
	}
}
