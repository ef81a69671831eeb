/*
 * Shows the countdown for the current time-bonus stage: a gauge for that stage, a back gauge
 * colored for the neighbouring entry, an icon and a pair of mm:ss labels. UpdateView takes the
 * bonus stages and the elapsed milliseconds and redraws only when forced or when the value
 * changes. Once entry 0's time has passed, it plays the hide animation and stops updating, and
 * Update deactivates the root when that animation ends.
 */
using UnityEngine;
using DRAROTEC;

using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle
{
	/// <summary>
	/// タイムボーナス情報ビュー
	/// </summary>
	public class TimeBonusInfoView : MonoBehaviour
	{
		//--------------------------------------------------
		// シリアライズパラメータ
		//--------------------------------------------------
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Animation anim;

		[SerializeField]
		private Animation animIcon;

		[SerializeField]
		private UISprite dispTimeIcon;

		[SerializeField]
		private UISlider dispTimeGauge;

		[SerializeField]
		private UILabel dispBonusTime;

		[SerializeField]
		private UILabel dispShadowTime;

		//--------------------------------------------------
		// メンバ変数

		private UISprite foreGauge;
		private UISprite backGauge;

		private Transform cachedTrans;
		private Vector3 orgPos;
		private Quaternion orgRot;
		private Vector3 orgScl;
		/// <summary>
		/// Starts at -1, so the first UpdateView always redraws.
		/// </summary>
		private int shownMs = -1;
		/// <summary>
		/// Once set, UpdateView returns immediately; nothing here clears it.
		/// </summary>
		private bool isHide = false;

		//--------------------------------------------------
		// プロパティ
		//--------------------------------------------------

		/// <summary>
		/// この制御が行われている親 transform
		/// </summary>
		public Transform Parent
		{
			get
			{
				return this.cachedTrans.parent;
			}

			// Reparenting restores the local transform captured in Awake, so the view keeps its
			// layout under the new parent.
			set
			{
				this.cachedTrans.parent = value;
				this.cachedTrans.localPosition = this.orgPos;
				this.cachedTrans.localRotation = this.orgRot;
				this.cachedTrans.localScale = this.orgScl;
			}
		}

		/// <summary>
		/// 表示フラグ
		/// </summary>
		public bool IsShow
		{
			get
			{
				return this.root.activeSelf;
			}

			set
			{
				root.SetActive(value);
			}
		}

		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------
		private void Awake()
		{
			cachedTrans = this.transform;
			orgPos = cachedTrans.localPosition;
			orgRot = cachedTrans.localRotation;
			orgScl = cachedTrans.localScale;
			foreGauge = dispTimeGauge.foregroundWidget as UISprite;
			backGauge = dispTimeGauge.backgroundWidget as UISprite;
		}

		private void Update()
		{
			if (root.activeSelf && isHide && ! anim.isPlaying)
			{
				root.SetActive(false);
			}
		}

		public void UpdateView(SimJsonTimeBonusData[] timeBonusData, int milliSeconds, bool forceUpdate = false)
		{
			if (isHide)
			{
				return;
			}

			int totalTime = 0;
			if (timeBonusData.Length > 0)
			{
				// Remaining time is measured against entry 0; once it goes negative, the hide
				// animation starts.
				totalTime = timeBonusData[0].time - milliSeconds;
				if (totalTime < 0)
				{
					totalTime = 0;
					isHide = true;

					anim.Rewind();
					anim.Play();
				}
			}

			if (forceUpdate || shownMs != totalTime)
			{
				int startMs = 0;
				int endMs = 0;
				// Scans from the last entry down to find the first time still ahead. startMs ends
				// as the time of the stage before it, or 0.
				int i = timeBonusData.Length - 1;

				// Example: times {90000, 60000, 30000} at 45000 ms. Entry 2 has passed, so the
				// loop stops at i = 1 with startMs 30000 and endMs 60000, which gives a half-full
				// gauge and 15000 ms left.
				for (; i >= 0; i--)
				{
					endMs = timeBonusData[i].time;
					if (milliSeconds < endMs)
					{
						break;
					}

					startMs = endMs;
				}

				if (this.foreGauge != null)
				{
					if (i >= 0)
					{
						int stageLeftMs = endMs - milliSeconds;
						totalTime = stageLeftMs;
						dispTimeGauge.value = ((float)stageLeftMs) / (endMs - startMs);

						BattleRules.TimeBonusRule rule = BattleRules.Instance.GetTimeBonusRule(timeBonusData[i].color);
						if (rule != null)
						{
							if (dispTimeIcon.spriteName != rule.icon)
							{
								dispTimeIcon.spriteName = rule.icon;
								// Forced redraws change the icon without replaying its animation.
								if (! forceUpdate)
								{
									animIcon.Rewind();
									animIcon.Play();
								}
							}

							this.foreGauge.spriteName = rule.gauge;
						}

						this.foreGauge.enabled = true;
					}
					else
					{
						this.foreGauge.enabled = false;
					}
				}

				// The back gauge takes the color rule of the entry before the current one. With i
				// at 0 or below there is none, and the back gauge is hidden.
				i = i - 1;
				if (this.backGauge != null)
				{
					if (i >= 0)
					{
						BattleRules.TimeBonusRule rule = BattleRules.Instance.GetTimeBonusRule(timeBonusData[i].color);
						if (rule != null)
						{
							this.backGauge.spriteName = rule.gauge;
						}

						this.backGauge.enabled = true;
					}
					else
					{
						this.backGauge.enabled = false;
					}
				}

				// shownMs keeps the unrounded milliseconds, so the redraw check compares
				// milliseconds.
				shownMs = totalTime;
				// Adding 999 before dividing rounds up to whole seconds: 15001 ms shows 00:16 and
				// 0 ms shows 00:00.
				totalTime = totalTime + 999;

				int wholeSeconds = totalTime / 1000;
				string tmp = string.Format("{0:D2}:{1:D2}", wholeSeconds / 60, wholeSeconds % 60);

				dispBonusTime.text = tmp;
				dispShadowTime.text = tmp;
			}
		}
	}

}
