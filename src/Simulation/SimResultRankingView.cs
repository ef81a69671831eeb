/*
 * Loads the ranking result prefab asynchronously, instantiates it into the main UI panel once
 * loading finishes and exposes it through ranking; release_ destroys it.
 */
using System;
using DRAROTEC;

namespace Simulation
{
	public class SimResultRankingView : SimPanelView
	{
		private enum ResourceType
		{
			ResultRanking,
			Num,
		}

		/// <summary>
		/// Entries are indexed by ResourceType, so their order must match the enum.
		/// </summary>
		private string[] ResourceNames = new string[(int)ResourceType.Num] {
			"Assets/Sim Assets/Interfaces/Prefabs/Result/SimResultRanking.prefab",
		};

		//---------------------------------------------------------------//
		// リソースリクエスト.
		//---------------------------------------------------------------//
		private SysResourceRequest[] requests_;

		//---------------------------------------------------------------//
		// 一覧画面の管理.
		//---------------------------------------------------------------//
		private SimUIResultRanking _resultRanking;
		public SimUIResultRanking ranking { get { return _resultRanking; } }

		public SimResultRankingView()
		{
		}

		// リソースの読み込みを要求する
		public override void cmdCreate()
		{
			switch (phase) {
				case 0:
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i) {
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}
					++phase;
					break;
				case 1:
					// Each call returns early until every request is done; only then is the prefab
					// instantiated.
					for (int i = 0; i < (int)ResourceType.Num; ++i) {
						if (requests_[i].isDone == false) {
							return;
						}
					}
					++phase;
					break;
				case 2:
					_resultRanking = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ResultRanking].prefab).GetComponent<SimUIResultRanking>();
					Done();
					break;
			}
		}

		// リソースの解放を要求する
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

		protected void release_()
		{
			// release_ runs from both cmdRelease and OnDestroy; the null check stops a second
			// Destroy.
			if (_resultRanking != null) {
				UnityEngine.Object.Destroy(_resultRanking.gameObject);
				_resultRanking = null;
			}
		}
	}
}
