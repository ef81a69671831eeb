/*
 * Drives the battle combo HUD by mapping a combo count to a gear table and animating three UI
 * panels and their effects whenever the count or gear changes. Start only resets the combo state,
 * and the panels are created later by Setup or Reset, so SetCombo needs setup_ to have run first.
 * SetCombo compares the new table with the stored one to choose the gear-up or gear-down effects
 * and the in, out and up animations. It then stores the new count and table, which become the
 * baseline for the next call. goLoop_ holds at most one looping gear effect, which is replaced on
 * gear up and removed on gear down or release.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg
{
	using Rpg.Battle.Data;

	public class RpgComboCtrl : MonoBehaviour
	{
		/// <summary>
		/// Last combo count passed to SetCombo, used to detect rises, drops to zero and first
		/// appearances.
		/// </summary>
		private int currentCombo_;
		/// <summary>
		/// Table of the last applied gear; it stays null until initialize_ runs, and SetCombo does
		/// nothing while it is null.
		/// </summary>
		private RpgComboTable currentComboTable_;


		private RpgIfComboSet comboSet_;
		private RpgIfComboBonus comboBonus_;
		private RpgIfComboGearUp comboGearUp_;

		/// <summary>
		/// Looping effect spawned on a gear up to a table with showBonus; it is destroyed before
		/// any replacement so only one exists at a time.
		/// </summary>
		private GameObject goLoop_;


		public void SetCombo(int combo)
		{	
			// Derives the gear from the count, e.g. a count inside table 1's comboMin..comboMax
			// range selects gear 1.
			SetCombo(combo, RpgComboTable.GetGearCount(combo));
		}

		public void SetCombo(int combo, int gearCount)
		{
			RpgComboTable table = RpgComboTable.GetTable(gearCount);

			// An out-of-range gear or an uninitialised controller skips the whole update, so the
			// stored count and table also stay unchanged.
			if (table == null || currentComboTable_ == null) return;
			
			if (table.gearNum > currentComboTable_.gearNum)
			{
				effectGearUp_(table);
			}

			if (table.gearNum < currentComboTable_.gearNum)
			{
				effectGearDown_();
			}

			// Dropping from a nonzero count to zero only plays the out animation and leaves the
			// displayed number as it was.
			if (currentCombo_ != 0 && combo == 0)
			{
				comboSet_.anime.Play("combo_out");
			}
			else
			{
				// The shown number is clamped to the table's range, e.g. a count of 25 with a
				// table of 10..19 displays 19.
				comboSet_.comboNum = Mathf.Clamp(combo, table.comboMin, table.comboMax);
				comboSet_.gearNum = table.gearNum;
				comboSet_.color = table.color;

				// The in animation is used only on the step from zero to nonzero, and the up
				// animation only when the count rises, so equal or falling nonzero counts change
				// the numbers silently.
				if (currentCombo_ == 0 && combo != 0)
				{
					comboSet_.anime.Play("combo_in");

					comboSet_.visible = true;
				}
				else if (currentCombo_ < combo)
				{
					comboSet_.animeUp.Play("combo_up");
				}
			}

			// The bonus panel follows the table's showBonus flag the same way: it animates out
			// when the flag turns off and in when it turns on, and otherwise just refreshes the
			// value.
			if (currentComboTable_.showBonus && table.showBonus == false)
			{
				comboBonus_.anime.Play("combo_out");
			}
			else
			{
				comboBonus_.bonus = table.bonus;

				if (currentComboTable_.showBonus == false && table.showBonus)
				{
					comboBonus_.anime.Play("combo_in");

					comboBonus_.visible = true;
				}
			}

			// The new state is stored last so that every comparison above sees the previous count
			// and table.
			currentCombo_ = combo;
			currentComboTable_ = table;
		}

		public void Reset()
		{
			// Panels are destroyed and rebuilt, then SetCombo(0) runs against table 0 on both
			// sides, which only writes the starting values into the hidden panels without playing
			// any animation.
			release_();
			initialize_();
			setup_();

			SetCombo(0);
		}

		public GameObject goComboSet
		{
			// Valid only after setup_ has created the panels, otherwise comboSet_ is null.
			get { return comboSet_.gameObject; }
		}

		public Vector3 ComboCountPos
		{
			get { return comboSet_.ComboCountPos; }
		}

		public void Setup()
		{
			setup_();
		}

		public void Release()
		{
			release_();
		}


		private void Start()
		{
			initialize_();
		}

		private void OnDestroy()
		{
			release_();
		}

		private void initialize_()
		{
			currentCombo_ = 0;
			// Gear 0 becomes the baseline, so the first real SetCombo compares against it.
			currentComboTable_ = RpgComboTable.GetTable(0);
		}

		private void setup_()
		{
			// Each panel is created only when missing, so repeated Setup calls do not duplicate
			// them; every new panel starts hidden.
			if (comboSet_ == null)
			{
				comboSet_ = SysUIPanelManager.Instantiate2d(
								SysUIPanelId.Main,
								SysUIAnchorType.TopRight,
								RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, RpgResourceComboEffect.ComboSet)
							).GetComponent<RpgIfComboSet>();

				comboSet_.visible = false;
			}

			if (comboBonus_ == null)
			{
				comboBonus_ = SysUIPanelManager.Instantiate2d(
								  SysUIPanelId.Main,
								  SysUIAnchorType.TopRight,
								  RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, RpgResourceComboEffect.ComboBonus)
							  ).GetComponent<RpgIfComboBonus>();

				comboBonus_.visible = false;
			}

			if (comboGearUp_ == null)
			{
				// The gear-up banner goes on the Above panel at the centre, while the counter and
				// bonus panels are anchored top right on the main panel.
				comboGearUp_ = SysUIPanelManager.Instantiate2d(
								   RpgUIManager.GetPanelId(RpgUIPanelId.Above),
								   SysUIAnchorType.Center,
								   RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, RpgResourceComboEffect.ComboGearUp)
							   ).GetComponent<RpgIfComboGearUp>();

				comboGearUp_.visible = false;
			}
		}

		private void release_()
		{
			// Each reference is cleared after Destroy so a later setup_ rebuilds the panel instead
			// of reusing a destroyed object.
			if (comboSet_ != null)
			{
				Destroy(comboSet_.gameObject);
				comboSet_ = null;
			}

			if (comboBonus_ != null)
			{
				Destroy(comboBonus_.gameObject);
				comboBonus_ = null;
			}

			if (comboGearUp_ != null)
			{
				Destroy(comboGearUp_.gameObject);
				comboGearUp_ = null;
			}
			
			if (goLoop_ != null)
			{
				Destroy(goLoop_);
				goLoop_ = null;
			}
		}

		private void effectGearUp_(RpgComboTable table)
		{
			comboGearUp_.visible = true;
			comboGearUp_.gearNum = table.gearNum;
			comboGearUp_.bonus = table.bonus;
			comboGearUp_.color = table.color;
			comboGearUp_.anime.Play("combo_damage_bonus_zoom");


			// The previous loop is removed even when the new table has no loop effect, so a gear
			// up without a bonus also ends the old loop.
			if (goLoop_ != null)
			{
				Destroy(goLoop_);
				goLoop_ = null;
			}

			if (table.showBonus)
			{
				GameObject go = SysUIPanelManager.Instantiate2d(
								   RpgUIManager.GetPanelId(RpgUIPanelId.Above),
								   SysUIAnchorType.Center,
								   RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, table.effect)
							   );

				// The one-shot effect destroys itself after 5 seconds and is not tracked.
				Destroy(go, 5.0f);


				goLoop_ = SysUIPanelManager.Instantiate2d(
								   SysUIPanelId.Main,
								   SysUIAnchorType.Center,
								   RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, table.effectLp)
							   );
			}

			// The sound plays only when the table names one.
			if (!string.IsNullOrEmpty(table.seName))
			{
				SysAudioPlayer.PlaySE(table.seName);
			}
		}

		private void effectGearDown_()
		{
			if (goLoop_ != null)
			{
				Destroy(goLoop_);
				goLoop_ = null;
			}

			// The gear-down effect is a one-shot that also removes itself after 5 seconds.
			GameObject go = SysUIPanelManager.Instantiate2d(
							   RpgUIManager.GetPanelId(RpgUIPanelId.Above),
							   SysUIAnchorType.Center,
							   RpgResourceManager.GetPrefab(RpgResourceType.ComboEffect, RpgResourceComboEffect.EffBtlGearDown)
						   );

			Destroy(go, 5.0f);
		}
	}
}
