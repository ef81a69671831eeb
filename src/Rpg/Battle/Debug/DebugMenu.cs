/*
 * Root battle debug menu. Initialize attaches it under the global debug menu as Battle, and
 * CreateDebugMenu fills it with the combo, effect and monster submenus, each built by its own
 * singleton.
 */
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle.Debug
{
	public class DebugMenu : SysSingletonBase<DebugMenu>
	{
		public static SysDebugMenuWindow Window{
			get{ return instance.window; }
		}

		SysDebugMenuWindow	window;

		public static void Initialize(){
			SysDebugMenu.rootWindow.AddChildWindow("Battle", CreateDebugMenu());
		}

		public static SysDebugMenuWindow CreateDebugMenu()
		{
			// The window is created on the first call, and later calls reuse it.
			if( Window == null ){
				instance.window = new SysDebugMenuWindow();
			}

			SysDebugMenuWindow comboWin = ComboSettingMenu.CreateDebugMenu();
			Window.AddChildWindow("コンボ設定", comboWin);

			SysDebugMenuWindow effectWin = EffectSettingMenu.CreateDebugMenu();
			Window.AddChildWindow("エフェクト設定", effectWin);

			SysDebugMenuWindow monsterWin = MonsterInfoMenu.CreateDebugMenu();
			Window.AddChildWindow("モンスター情報", monsterWin);

			return Window;
		}
	}
}
