/*
 * Loads the rule prefab asynchronously and builds one rule panel filled from the shared
 * competition rule data. Like the detail view, cmdCreate starts the loads in phase 0 and
 * instantiates in phase 1, returning early while any request is pending. release_ destroys the
 * panel and is reached from cmdRelease and OnDestroy.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ルール説明.
	/// </summary>
	public class SimCompeRuleView :
		SimPanelView
	{
		/// <summary>
		/// リソースの種類.
		/// </summary>
		private enum ResourceType
		{
			Rule = 0,
			Num,
		}
		SysResourceRequest[] requests_ = null;
		SimUICompeQuestRule rule_ = null;

		string[] ResourceNames =
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Compe/Detail/SimCompetitonRule.prefab",
		};
		//=========================================================================
		/// <summary>
		/// ルール説明.
		/// </summary>
		public SimUICompeQuestRule rule
		{
			get
			{
				return rule_;
			}
		}

		public override void cmdCreate()
		{
			switch (phase)
			{
				case 0:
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
						// An unfinished request returns without advancing phase, so this check
						// repeats until the prefab is ready.
						if (!requests_[i].isDone)
							return;
					}
					rule_ = SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale,
						requests_[(int)ResourceType.Rule].prefab).GetComponent<SimUICompeQuestRule>();
					rule_.Setup(SimParamManager.jsonCompeTop.compeRuleData);
					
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
		/// Resetting rule_ to null lets both cmdRelease and OnDestroy call this without destroying
		/// twice.
		/// </summary>
		protected void release_()
		{
			if (rule_ != null)
			{
				UnityEngine.Object.Destroy(rule_.gameObject);
				rule_ = null;
			}
		}
	}
}
