namespace Simulation
{
	///<summary>
	///鏡像バトルのパラメータを取得
	///</summary>
	public class SimJsonRankingSoloBattleParameter
	{
		///<summary>
		///広義のstatus
		///</summary>
		public int res;
		///<summary>
		///エラーメッセージ
		///</summary>
		public string msg = string.Empty;
		///<summary>
		///狭義のstatus
		///</summary>
		public int stat;
		///<summary>
		///バトルパラメータ
		///</summary>
		public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData();
		///<summary>
		///助っ人CP
		///</summary>
		public int cp;
	}
}
