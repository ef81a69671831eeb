/*
 * Drives a battle HUD for one monster: its name, attribute icon, life, stun and status-change
 * indicators. Life uses two gauges. Setting Life moves the main gauge at once but only ever raises
 * the trailing diff gauge, and Update then eases the diff gauge down toward the main one each
 * frame, so damage leaves a visible lag. Status icons fill a fixed set of sprite slots in order
 * until they are cleared.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
	public class BattleStageInfoView : MonoBehaviour
	{
		public enum Status
		{
			Power,
			Speed,
			StunTolerance,
			Defence,
			Critical,
		}

		[SerializeField] private RpgIfButton menuButton;
		[SerializeField] private UISprite attrIcon;
		[SerializeField] private UILabel monsterName;
		[SerializeField] private Animation lifeAnim;
		[SerializeField] private RpgIfGauge lifeGauge;
		[SerializeField] private RpgIfGauge lifeDiffGauge;
		[SerializeField] private float deltaDiff = 0.01f;
		[SerializeField] private float multiDiff = 0.03f;
		[SerializeField] private RpgIfGauge stunGauge;
		[SerializeField] private GameObject statusUpIcon;
		[SerializeField] private GameObject statusDownIcon;

		[SerializeField] private UISprite[] statusIcons;
		private int statusIconCount = 0;

		public int AttrIcon
		{
			set { SetAttrIcon(value); }
		}

		public string MonsterName
		{
			set { if (monsterName != null) monsterName.text = value; }
		}
		
		public float Life
		{
			set 
			{
				value = Mathf.Clamp01(value);
				// The diff gauge only rises here; a drop is left for Update to drain, so the gauge
				// keeps showing the previous life for a while.
				if (lifeDiffGauge != null && lifeDiffGauge.amount < value) {
					lifeDiffGauge.amount = value;
				}
				if (lifeGauge != null) {
					lifeGauge.amount = value;
				}
			}
		}

		public float StartLife
		{
			set
			{
				value = Mathf.Clamp01(value);
				// Sets both gauges to the same value so no trailing drain is shown at the start.
				if (lifeDiffGauge != null) {
					lifeDiffGauge.amount = value;
				}
				if (lifeGauge != null) {
					lifeGauge.amount = value;
				}
			}
		}

		public float Stun
		{
			set { if (stunGauge != null) stunGauge.amount = Mathf.Clamp01(value); }
		}

		public GameObject goStunGauge
		{
			get {
				if (stunGauge != null)
					return stunGauge.gameObject;
				return null;
			}
		}

		public bool IsStatusUp
		{
			set { if (statusUpIcon != null) statusUpIcon.SetActive(value); }
		}

		public bool IsStatusDown
		{
			set { if (statusDownIcon != null) statusDownIcon.SetActive(value); }
		}

		private void Update()
		{
			if (lifeGauge != null && lifeDiffGauge != null) {
				float diff = lifeDiffGauge.amount - lifeGauge.amount;
				if (diff > 0) {
					// Large gaps shrink by multiDiff of the gap each frame and small ones snap.
					// For example, life 0.5 with diff 0.8 gives a 0.3 gap, so the diff gauge drops
					// by 0.009 to 0.791; once the gap is 0.01 or less, it is set equal.
					if (diff > deltaDiff) {
						lifeDiffGauge.amount -= multiDiff * diff;
					} else {
						lifeDiffGauge.amount -= diff;
					}
				}
			}
		}

		public void ShakeLifeGauge()
		{
			if (lifeAnim != null) {
				// Rewinding first restarts the shake even if it is still playing.
				lifeAnim.Rewind();
				lifeAnim.Play();
			}
		}

		public void SetAttrIcon(int attr)
		{
			if (attrIcon == null) {
				return;
			}
			// Attributes other than these five leave the current sprite unchanged.
			switch (attr) {
				case GameDef.ATTRIBUTE_FIRE: attrIcon.spriteName = "spr_attribute_fire"; break;
				case GameDef.ATTRIBUTE_WATER: attrIcon.spriteName = "spr_attribute_water"; break;
				case GameDef.ATTRIBUTE_WOOD: attrIcon.spriteName = "spr_attribute_wood"; break;
				case GameDef.ATTRIBUTE_LIGHT: attrIcon.spriteName = "spr_attribute_light"; break;
				case GameDef.ATTRIBUTE_DARK: attrIcon.spriteName = "spr_attribute_dark"; break;
			}
		}

		public void AddStatusIcon(Status status, bool upDown)
		{
			switch (status) {
				case Status.Power:
					AddStatusIcon(upDown ? "spr_up_01" : "spr_down_01");
					break;
				case Status.Speed:
					AddStatusIcon(upDown ? "spr_up_02" : "spr_down_02");
					break;
				case Status.StunTolerance:
					AddStatusIcon(upDown ? "spr_up_03" : "spr_down_03");
					break;
				case Status.Defence:
					AddStatusIcon(upDown ? "spr_up_04" : "spr_down_04");
					break;
				case Status.Critical:
					AddStatusIcon(upDown ? "spr_up_05" : "spr_down_05");
					break;
			}
		}

		public void AddStatusIcon(string iconName)
		{
			// Slots fill in order, and calls past the last slot are ignored until ClearStatusIcons
			// resets the count.
			if (statusIconCount < statusIcons.Length) {
				var spr = statusIcons[statusIconCount];
				spr.enabled = true;
				spr.spriteName = iconName;
				statusIconCount++;
			}
		}

		public void ClearStatusIcons()
		{
			foreach (var icon in statusIcons) {
				icon.enabled = false;
			}
			statusIconCount = 0;
		}
	}
}
