/*
 * Debug menu page with two display toggles, both on by default, and a text field for the particle
 * limit. Its static getters report the toggles' current state.
 */
using DRAROTEC;
using Rpg.Battle.Data;

namespace Rpg.Battle.Debug
{
	public class EffectSettingMenu : SysSingletonBase<EffectSettingMenu>
	{
		public static bool IsEnableEffect{
			get{ return instance.isEnableEffect; }
		}
		public static bool IsEnableFly{
			get{ return instance.isEnableFly; }
		}
		public static SysDebugMenuWindow Window{
			get{ return instance.window; }
		}

		bool						isEnableEffect = true;
		bool						isEnableFly = true;
		SysDebugMenuWindow			window;

		public static SysDebugMenuWindow CreateDebugMenu()
		{
			if( Window == null ){
				instance.window = new SysDebugMenuWindow();
			}

			Window.AddToggle( "エフェクト表示", info => { instance.isEnableEffect = info.boolValue; }, instance.isEnableEffect );
			Window.AddToggle( "フライ表示", info => { instance.isEnableFly = info.boolValue; }, instance.isEnableFly );
			// Edits write straight into BattleRules.Instance.maxParticleNum, and text that does
			// not parse as an integer sets it to 0.
			Window.AddText( "パーティクル制限", info => {int.TryParse( info.stringValue, out BattleRules.Instance.maxParticleNum ); },
						   BattleRules.Instance.maxParticleNum.ToString()
			);

			return Window;
		}
	}
}
