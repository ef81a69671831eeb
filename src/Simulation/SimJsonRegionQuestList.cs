namespace Simulation
{
	///<summary>
	///リージョンクエスト情報
	///</summary>
	public class SimJsonRegionQuestList
	{
		///<summary>
		///広義のstatus
		///</summary>
		public int res;
		///<summary>
		///リージョンクエストリスト
		///</summary>
		public SimJsonEventQuestData[] questData = new SimJsonEventQuestData[0];
		///<summary>
		///エラーメッセージ
		///</summary>
		public string msg = string.Empty;
		///<summary>
		///狭義のstatus
		///</summary>
		public int stat;
		///<summary>
		///次の画面の遷移先URL
		///</summary>
		public string url = string.Empty;
		///<summary>
		///次の画面のモードフラグ
		///</summary>
		public string message = string.Empty;
	}
}
