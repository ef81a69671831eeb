/*
 * Copies the home data's user parameters into the resources UI, and does nothing when that UI is
 * absent.
 */
using UnityEngine;
using DRAROTEC;

/// <summary>
/// ユーザーパラメータを操作
/// </summary>
namespace Simulation
{
	/// <summary>
	/// ユーザーパラメータを操作
	/// </summary>
	public class SimUserParamUtil
	{
		public static void ApplyToUI()
		{
			if(SimUIManager.resources == null)
			{
				return;
			}
			
			var resourcesUI = SimUIManager.resources;
			var userParam = SimParamManager.jsonHome.userParam;
			SimPlayerLevelData levelData = SimPlayerLevelUtil.GetLevelData(userParam.exp);

			resourcesUI.level= levelData.level;
			resourcesUI.exp = levelData.expGainOnThisLevel;				// 進捗分表示する
			// The bar's maximum is the span of the current level. At max level the previous and
			// next bounds are equal, so it is 0.
			resourcesUI.expMax	= levelData.expNext - levelData.expPrev;
			resourcesUI.expBar	= levelData.expRate;
			
			resourcesUI.name = userParam.name;
			
			resourcesUI.stamina	= userParam.stamina;
			resourcesUI.staminaMax	= userParam.staminaMax;
			// Clamp01 keeps the bar between 0 and 1 even when stamina exceeds its maximum.
			resourcesUI.staminaBar	= Mathf.Clamp01((float)userParam.stamina / (float)userParam.staminaMax);
			
			resourcesUI.gold = userParam.gold;			
			resourcesUI.gear = userParam.cp;
			resourcesUI.license = userParam.license;
			resourcesUI.licenseMax = userParam.licenseMax;
		}
	}
}
