/*
 * Root of the RPG debug menu. Start initializes the system menu, adds the RPG child window and a
 * log-save button, then initializes the flag and log systems. Update switches the debug display on
 * a touch with three or more fingers or a middle click.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	public class RpgDebugMenu : SysSingletonBase<RpgDebugMenu>
	{
		SysDebugMenuWindow window_;

		public static SysDebugMenuWindow rootWindow
		{
			get { return instance.window_; }
		}

		public void Start()
		{
			SysDebugMenu.Initialize();
			initializeRpgDebugMenu_();
			SysDebugFlag.Initialize();
			SysDebugLog.Initialize();
			RpgDebugFlag.Initialize();
		}

		bool isOn_;
		void Update()
		{
			// isOn_ latches so that holding the touch switches the display only once; it clears as
			// soon as the input condition is false.
			if (Input.touchCount >= 3 || Input.GetMouseButtonDown(2))
			{
				if(!isOn_)
				{
					SysDebugDisplayManager.show = !SysDebugDisplayManager.show;
					isOn_ = true;
				}
			}
			else
			{
				isOn_ = false;
			}
		}

		void initializeRpgDebugMenu_()
		{
			window_ = new SysDebugMenuWindow();
			SysDebugMenu.rootWindow.AddChildWindow("RPG", window_);

			SysDebugMenu.rootWindow.AddButton("ログ保存（Androidのみ）", _p => SysNativePlugin.SaveLogs());
		}
	}
}
