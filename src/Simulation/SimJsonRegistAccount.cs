namespace Simulation
{
	///<summary>
	///ユーザー情報アップデート情報
	///</summary>
	public class SimJsonRegistAccount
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
		///アカウント
		///</summary>
		public string account = string.Empty;
		///<summary>
		///端末UUID
		///</summary>
		public string uuid = string.Empty;
	}
}
