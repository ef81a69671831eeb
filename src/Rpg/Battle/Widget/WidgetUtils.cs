/*
 * Creates full-screen shade and flash overlays on the RPG Above panel from common battle prefabs,
 * then stretches each overlay's sprite to fit its panel.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Widget
{
	public static class WidgetUtils
	{
		public static GameObject CreateShadeScreen()
		{
			var widget = SysUIPanelManager.Instantiate2d(RpgUIManager.GetPanelId(RpgUIPanelId.Above), SysUIAnchorType.Center, Data.BattleResources.Instance.GetPrefab(Data.BattleResources.CommonModelPath("ShadeScreen")));
			AdjustWidgetToScreenSize(widget);
			return widget;
		}

		public static GameObject CreateFlashScreen()
		{
			var widget = SysUIPanelManager.Instantiate2d(RpgUIManager.GetPanelId(RpgUIPanelId.Above), SysUIAnchorType.Center, Data.BattleResources.Instance.GetPrefab(Data.BattleResources.CommonModelPath("FlashScreen")));
			AdjustWidgetToScreenSize(widget);
			return widget;
		}

		/// <summary>
		/// Does nothing for a null widget or for one without a UISprite; the panel sizes are cut
		/// down to whole pixels.
		/// </summary>
		static void AdjustWidgetToScreenSize(GameObject widget)
		{
			if (widget != null)
			{
				var panel = UIPanel.Find(widget.transform);
				var sprite = widget.GetComponent<UISprite>();
				if (sprite != null)
				{
					sprite.width = (int)panel.width;
					sprite.height = (int)panel.height;
				}
			}
		}
	}
}
