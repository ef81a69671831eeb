/*
 * Limits which battle buttons can be pressed during the tutorial. SetSituation goes through the
 * singleton instance, stores the situation and looks up its button flag mask in a fixed table. It
 * then pushes that mask onto the UI, setting forceDisable on each of seven battle buttons and on
 * the menu when its flag is missing. Situations not found in the table fall back to
 * TutorialButton.All. SetSecretaryDisableButton works apart from this: it sets a separate
 * secretaryDisable flag on every control button without touching the stored situation or mask.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
	/// <summary>
	/// ボタン制御系
	/// </summary>
	public class TutorialButtonControl : SysSingletonBase<TutorialButtonControl> {

		//--------------------------------------------------------------------------------------------------
		/// テーブル制御
		//--------------------------------------------------------------------------------------------------
		private class ButtonTable
		{
			/// <summary>
			/// Both fields default to 0, so a row that omits one gets that enum's zero value.
			/// </summary>
			public TutorialSituation situation = 0;
			public TutorialButton button = 0;
		};
		/// <summary>
		/// The first row leaves situation at 0 and allows All. The None row leaves button at 0, an
		/// empty mask under which applyButton_ disables all seven buttons and the menu.
		/// </summary>
		private static readonly ButtonTable[] Tables = new ButtonTable[] {
			  new ButtonTable{ button = TutorialButton.All }, 
			  new ButtonTable{ situation = TutorialSituation.None },
			  new ButtonTable{ situation = TutorialSituation.Guard, button = TutorialButton.Guard },
			  new ButtonTable{ situation = TutorialSituation.Guard_Attack01, button = TutorialButton.Guard | TutorialButton.Attack01 },
			  new ButtonTable{ situation = TutorialSituation.Attack01, button = TutorialButton.Attack01 },
			  new ButtonTable{ situation = TutorialSituation.Attack01_Attack02, button = TutorialButton.Attack01 | TutorialButton.Attack02 },
			  new ButtonTable{ situation = TutorialSituation.Attack02, button = TutorialButton.Attack02 },
			  new ButtonTable{ situation = TutorialSituation.NormalAttack, button = TutorialButton.Guard | TutorialButton.Attack01 | TutorialButton.Attack02 },
			  new ButtonTable{ situation = TutorialSituation.GearBurst, button = TutorialButton.GearBurst04 },
			  new ButtonTable{ situation = TutorialSituation.Full, button = TutorialButton.Guard | TutorialButton.Attack01 | TutorialButton.Attack02 | TutorialButton.GearBurst01 | TutorialButton.GearBurst02 | TutorialButton.GearBurst03 | TutorialButton.GearBurst04 },
			};


		//--------------------------------------------------------------------------------------------------
		/// 現在のシチュエーション
		//--------------------------------------------------------------------------------------------------
		TutorialSituation	situation_ = 0;
		
		//--------------------------------------------------------------------------------------------------
		/// 現在のボタン情報
		//--------------------------------------------------------------------------------------------------
		TutorialButton		button_ = TutorialButton.All;
		
		//--------------------------------------------------------------------------------------------------
		/// シチュエーションを設定する
		//--------------------------------------------------------------------------------------------------
		public static void SetSituation( TutorialSituation situation )
		{
			// Static entry point; the chosen situation and mask are stored on the instance.
			instance.setSituation_( situation );
		}

		//--------------------------------------------------------------------------------------------------
		/// 秘書さんのボタン制御対応
		//--------------------------------------------------------------------------------------------------
		public static void SetSecretaryDisableButton( bool flag )
		{
			// Sets the flag on every button in the list, not only the seven that applyButton_
			// addresses, and leaves forceDisable as it is.
			foreach( RpgIfButton button in RpgUIManager.ctrlButton.buttons ){
				button.secretaryDisable = flag;
			}
		}


		//--------------------------------------------------------------------------------------------------
		/// シチュエーションを設定する
		//--------------------------------------------------------------------------------------------------
		private void setSituation_( TutorialSituation situation )
		{
			// The mask is derived from the stored situation and applied in the same call, so the
			// UI reflects the new situation as soon as this returns.
			situation_ = situation;

			//- ボタン状態を見つける
			button_ = findButton_( situation_ );
			
			//- 見つけたボタン状態を反映
			applyButton_( button_ );
		}

		//--------------------------------------------------------------------------------------------------
		/// 現在のシチュエーションにマッチしたボタン情報を見つける
		//--------------------------------------------------------------------------------------------------
		private TutorialButton findButton_( TutorialSituation situation )
		{
			// Returns the matching row's mask. When nothing matches, the null check falls back to
			// TutorialButton.All.
			ButtonTable table = DRAROTEC.SysArrayExtension.Find< ButtonTable >( Tables, p => p.situation == situation );
			return ( table != null ) ? table.button : TutorialButton.All;
		}


		//--------------------------------------------------------------------------------------------------
		/// 見つけたボタン状態を反映
		//--------------------------------------------------------------------------------------------------
		private void applyButton_( TutorialButton button )
		{
			// A button is disabled when its flag is absent. For Guard_Attack01 the mask is Guard |
			// Attack01, so guard 1 and attack 1 stay usable while attack 2 and gear bursts 1 to 4
			// are force-disabled.
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Guard, 1 ).forceDisable = (button & TutorialButton.Guard) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Attack, 1 ).forceDisable = (button & TutorialButton.Attack01) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.Attack, 2 ).forceDisable = (button & TutorialButton.Attack02) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 1 ).forceDisable = (button & TutorialButton.GearBurst01) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 2 ).forceDisable = (button & TutorialButton.GearBurst02) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 3 ).forceDisable = (button & TutorialButton.GearBurst03) == 0;
			RpgUIManager.ctrlButton.GetButton( RpgIfButtonType.GearBurst, 4 ).forceDisable = (button & TutorialButton.GearBurst04) == 0;

			// The resource bar's menu follows the same rule through the Menu flag.
			RpgUIManager.resourceBar.ForceDisableMenu = (button & TutorialButton.Menu) == 0;
		}
	}
}
