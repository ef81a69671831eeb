/*
 * Debug menu page where the monster info mode is typed as a number and read back as an InfoType.
 */
using DRAROTEC;

namespace Rpg.Battle.Debug
{
	public class MonsterInfoMenu : SysSingletonBase<MonsterInfoMenu>
	{
		public enum InfoType : int
		{
			None,
			AI,
			Action,
			Position
		}

		public static InfoType NowInfoType{
			// 0 is None, 1 AI, 2 Action and 3 Position; any other number casts to an unnamed
			// value.
			get{ return (InfoType)instance.infoType; }
		}
		public static SysDebugMenuWindow Window{
			get{ return instance.window; }
		}

		int							infoType = 0;
		SysDebugMenuWindow			window;

		public static SysDebugMenuWindow CreateDebugMenu()
		{
			if( Window == null ){
				instance.window = new SysDebugMenuWindow();
			}

			Window.AddText("表示情報", info => {
				int.TryParse(info.stringValue, out instance.infoType); }, instance.infoType.ToString());
			return Window;
		}
	}
}
