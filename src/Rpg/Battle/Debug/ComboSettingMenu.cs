/*
 * Debug menu page holding one combo override value, typed as text into a window that is created
 * once and then reused.
 */
using DRAROTEC;

namespace Rpg.Battle.Debug
{
	public class ComboSettingMenu : SysSingletonBase<ComboSettingMenu>
	{
		public static int ComboFixCount{
			get{ return instance.comboFixCount; }
		}
		public static SysDebugMenuWindow Window{
			get{ return instance.window; }
		}

		int							comboFixCount = 0;
		SysDebugMenuWindow			window;

		public static SysDebugMenuWindow CreateDebugMenu()
		{
			if( Window == null ){
				instance.window = new SysDebugMenuWindow();
			}
			Window.AddText("コンボ固定値", info => {
				// Text that does not parse makes TryParse store 0.
				int.TryParse(info.stringValue, out instance.comboFixCount); }, instance.comboFixCount.ToString());
			return Window;
		}
	}
}
