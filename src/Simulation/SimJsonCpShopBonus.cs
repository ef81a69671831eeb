namespace Simulation {
	/// <summary>
	/// start and end are long seconds, while the other numbers are int.
	/// </summary>
	[ System.Serializable ]
	public class SimJsonCpShopBonus {
		//!	価格
		public  int		price;
		//!	カテゴリ
		public  int		category;
		//!	CP加算分
		public  int		addCp;
		//!	開始日(秒)
		public  long		start;
		//!	終了日(秒)
		public  long		end;
		//!	メッセージ
		public  string		text		= string.Empty;
		//!	拡張メッセージ
		public  string		textEx		= string.Empty;
		//!	プライスパックID
		public  int		prizepackId;
	}
}
