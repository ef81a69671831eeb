/*
 * Loads two prefabs asynchronously and builds the competition quest detail panel and a rule button
 * from them, then plays one window animation forward on show and in reverse on hide. Each cmd
 * method is written as phase steps: a call that returns before Done() leaves phase unchanged, so
 * the same wait runs again on the next call. cmdCreate must finish before cmdShow or cmdHide,
 * since both use questDetail_. Cleanup goes through release_, from cmdRelease or OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// 大会クエスト詳細.
	/// </summary>
	public class SimCompeQuestDetailView :
		SimPanelView
	{
		/// <summary>
		/// リソースの種類.
		/// </summary>
		private enum ResourceType
		{
			SimQuestDetail = 0,
			RuleButton,
			/// <summary>
			/// Num is not a resource: it equals the entry count (2) and sizes requests_, so
			/// ResourceNames must list one path per entry in this order.
			/// </summary>
			Num,
		}
		SimJsonQuestData questData_ = null;
		SimJsonQuestBaseData questBaseData_ = null;
		/// <summary>
		/// One load request per ResourceType, indexed by the enum value; null before cmdCreate and
		/// again after release_.
		/// </summary>
		SysResourceRequest[] requests_ = null;
		SimUICompeQuestDetail questDetail_ = null;
		SimUIButton ruleButton_ = null;

		/// <summary>
		/// Order must match ResourceType, since requests_[i] loads ResourceNames[i].
		/// </summary>
		string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Detail/SimCompetitionDetail.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Detail/SimCompeRuleButton.prefab",
		};
		//=========================================================================
		/// <summary>
		/// 大会クエスト詳細.
		/// </summary>
		public SimUICompeQuestDetail questDetail
		{
			get
			{
				return questDetail_;
			}
		}
		public SimUIButton ruleButton
		{
			get
			{
				return ruleButton_;
			}
		}

		public SimCompeQuestDetailView(SimJsonQuestData questData, SimJsonQuestBaseData questBaseData)
		{
			questData_ = questData;
			questBaseData_ = questBaseData;
		}

		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
					// Phase 0 only starts every load; instantiation waits for phase 1.
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}

					phase++;
					break;
				case 1:
					for (int i = 0; i < (int)ResourceType.Num; i++)
					{
						// A single unfinished request returns without advancing phase, so the
						// panel is built only after all loads are done.
						if (!requests_[i].isDone)
							return;
					}
					questDetail_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale,
						requests_[(int)ResourceType.SimQuestDetail].prefab).GetComponent<SimUICompeQuestDetail>();
					// Rule data comes from the shared competition top data, not from the quest
					// passed to the constructor.
					questDetail_.Setup(questData_, questBaseData_, SimParamManager.jsonCompeTop.compeRuleData);

					ruleButton_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.TopRight,
						requests_[(int)ResourceType.RuleButton].prefab).GetComponent<SimUIButton>();
					
					Done();
					break;
			}
		}

		public override void cmdShow()
		{
			switch (phase)
			{
				case 0:
					// Only a call whose first argument is CallType.Show runs the animation; any
					// other call type is handed to the base cmdShow and this step finishes at
					// once.
					if ((int)args[0] != (int)SimViewBase.CallType.Show)
					{
						SelfCommand(base.cmdShow, args);
						Done();
						return;
					}

					ShowPanel();
					questDetail_.gameObject.SetActive(true);
					questDetail_.anime.PlayForward("common_window_01");
					phase++;
					return;
				case 1:
					// Done waits until the open animation stops playing.
					if (questDetail_.anime.IsAnimating("common_window_01"))
						return;

					Done();
					break;
			}
		}

		public override void cmdHide()
		{
			switch (phase)
			{
				case 0:
					if ((int)args[0] != (int)SimViewBase.CallType.Hide)
					{
						SelfCommand(base.cmdHide, args);
						Done();
						return;
					}
					// Hiding reverses the same clip that cmdShow plays forward.
					questDetail_.anime.PlayReverse("common_window_01");
					phase++;
					return;
				case 1:
					if (questDetail_.anime.IsAnimating("common_window_01"))
						return;
					Done();
					break;
			}
		}

		public override void cmdRelease()
		{
			release_();
			Done();
		}

		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}

		/// <summary>
		/// The null checks and the reset to null let release_ run from both cmdRelease and
		/// OnDestroy without destroying or unloading twice.
		/// </summary>
		protected void release_()
		{
			if (questDetail_ != null)
			{
				UnityEngine.Object.Destroy(questDetail_.gameObject);
				questDetail_ = null;
			}
			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; i++)
					requests_[i].UnloadAsset();
				requests_ = null;
			}
		}
	}
}
