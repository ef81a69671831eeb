/*
 * Builds a debug menu for recording a movie through SysLobiRec and posting it. Four static actions
 * copy values from text entries into fields on the singleton instance, and OpenPost reads all four
 * fields when it opens the post page. Because CreateDebugMenu seeds the text entries from those
 * same fields, the instance must exist before the menu is built.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    public class SimDebugMenuLobiRec : SysSingletonBase<SimDebugMenuLobiRec>
    {
		static System.Action<SysDebugMenuInfo> SetupTitle = (info) => {SysSingletonBase<SimDebugMenuLobiRec>.instance.title_ = info.stringValue;};
		static System.Action<SysDebugMenuInfo> SetupDescription = (info) => {SysSingletonBase<SimDebugMenuLobiRec>.instance.description_ = info.stringValue;};
		static System.Action<SysDebugMenuInfo> SetupScore = (info) => {
			int score;
			// An unparsable entry such as "12a" leaves score_ unchanged, for example at 12345.
			if(int.TryParse(info.stringValue, out score))
			{
				SysSingletonBase<SimDebugMenuLobiRec>.instance.score_ = score;
			}
		};
		static System.Action<SysDebugMenuInfo> SetupCategory = (info) => {SysSingletonBase<SimDebugMenuLobiRec>.instance.category_ = info.stringValue;};
		static System.Action<SysDebugMenuInfo> OpenRecord = (info) => {SysLobiRec.StartCapturing();};
		static System.Action<SysDebugMenuInfo> CloseRecord = (info) => {SysLobiRec.StopCapturing();};
		static System.Action<SysDebugMenuInfo> OpenPlay = (info) => {SysLobiRec.PresentLobiPlay();};
		static System.Action<SysDebugMenuInfo> OpenPost = (info) => {SysLobiRec.PresentLobiPost(SysSingletonBase<SimDebugMenuLobiRec>.instance.title_, SysSingletonBase<SimDebugMenuLobiRec>.instance.description_, SysSingletonBase<SimDebugMenuLobiRec>.instance.score_, SysSingletonBase<SimDebugMenuLobiRec>.instance.category_);};


		string title_ = "ポテトテストムービー";
		string description_ = "ポテトテストコメント";
		int score_ = 12345;
		string category_ = "クエスト１";
		
		/// <summary>
		/// The post settings sit in a child window, so edits made there reach OpenPost only through
		/// the instance fields.
		/// </summary>
		public static SysDebugMenuWindow CreateDebugMenu()
		{
			var result = new SysDebugMenuWindow();
			
			result.AddButton("ムービー撮影を開始する", OpenRecord);
			result.AddButton("ムービー撮影を停止する", CloseRecord);
			result.AddButton("ムービーの閲覧ページを開く", OpenPlay);
			result.AddButton("ムービーの投稿ページを開く", OpenPost);
	
			var postMenu = new SysDebugMenuWindow();
			postMenu.AddText("タイトル", SetupTitle, instance.title_.ToString());
			postMenu.AddText("コメント", SetupDescription, instance.description_.ToString());
			postMenu.AddText("スコア", SetupScore, instance.score_.ToString());
            postMenu.AddText("カテゴリID", SetupCategory, instance.category_.ToString());
	
			result.AddChildWindow("ムービー投稿設定...", postMenu);
			
			return result;
		}
    }
}
