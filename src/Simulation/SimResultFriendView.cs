/*
 * Builds the friend panel shown after a quest result. Two prefabs load asynchronously, the panel
 * is instantiated in the main UI panel, and one friend cell is created per stranger in the quest
 * result, up to the number of slots the panel has. Each cell is set up as a Request cell with its
 * Confirm button showing. release_ destroys the panel and empties the cell list.
 */
using System;
using System.Collections.Generic;
using DRAROTEC;

namespace Simulation
{
	public class SimResultFriendView : SimPanelView
	{
		private enum ResourceType
		{
			ResultFriend,
			CellFriend,
			Num,
		}

		/// <summary>
		/// Entries are indexed by ResourceType, so their order must match the enum; Num sets the
		/// array size.
		/// </summary>
		private string[] ResourceNames = new string[(int)ResourceType.Num] {
			"Assets/Sim Assets/Interfaces/Prefabs/Result/SimResultFriend.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Cell/SimCellFriend_Launch.prefab",
		};

		//---------------------------------------------------------------//
		// リソースリクエスト.
		//---------------------------------------------------------------//
		private SysResourceRequest[] requests_;

		//---------------------------------------------------------------//
		// 一覧画面の管理.
		//---------------------------------------------------------------//
		private SimUIResultFriend resultFriend_;
		public SimUIResultFriend resultFriend { get { return resultFriend_; } }

		private List<SimUICellFriend> cellFriends_ = new List<SimUICellFriend>();
		public List<SimUICellFriend> cellFriends { get { return cellFriends_; } }

		private SimJsonQuestResultData questResult_;

		public SimResultFriendView()
		{
		}

		// リソースの読み込みを要求する
		public override void cmdCreate()
		{
			switch (phase) {
				case 0:
					// args[0] must be a SimJsonQuestResultData, otherwise the cast throws.
					questResult_ = (SimJsonQuestResultData)args[0];
					requests_ = new SysResourceRequest[(int)ResourceType.Num];
					for (int i = 0; i < (int)ResourceType.Num; ++i) {
						requests_[i] = SysResourceLoader.Load(ResourceNames[i], SysResourceLoadType.Async);
					}
					++phase;
					break;
				case 1:
					// Each call returns early until every async request reports done.
					for (int i = 0; i < (int)ResourceType.Num; ++i) {
						if (requests_[i].isDone == false) {
							return;
						}
					}
					++phase;
					break;
				case 2:
					resultFriend_ = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.ResultFriend].prefab).GetComponent<SimUIResultFriend>();

					// Cell count is the smaller of strangers and slots; for example, 5 strangers
					// and 3 rootFriends slots give 3 cells, and the last 2 strangers get no cell.
					int friendNum = Math.Min(questResult_.stranger.Length, resultFriend_.rootFriends.Length);
					for (int i = 0; i < friendNum; ++i) {
						cellFriends_.Add(requests_[(int)ResourceType.CellFriend].prefab.InstantiateAsChild(resultFriend_.rootFriends[i]).GetComponent<SimUICellFriend>());
						cellFriends_[i].Setup(questResult_.stranger[i], i, i, SimUICellFriend.CellType.Request);
						cellFriends_[i].FriendButton(SimFriendOfferedButton.Confirm);
					}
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
			// release_ runs from both cmdRelease and OnDestroy; the null check makes a second call
			// skip the Destroy.
			if (resultFriend_ != null) {
				UnityEngine.Object.Destroy(resultFriend_.gameObject);
				resultFriend_ = null;
			}

			cellFriends_.Clear();
		}
	}
}
