/*
 * Loads the room-invite panel prefab and builds it as a 2D UI panel for the room-creation window.
 * cmdCreate loads each asset asynchronously in phase 0, polls until every request is done in phase
 * 1, then instantiates the panel and passes it the create reply from args[0]. cmdRelease and
 * OnDestroy both call release_, which destroys the panel and unloads the assets. The button
 * properties read from the built panel, so they need cmdCreate to have finished.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// ソーシャルマルチ作成ビュー.
	public class SimURLMultiRoomCreateView : SimPanelView
	{
		/// <summary>
		/// Num counts the resources and sizes the request array, so ResourceNames must list one
		/// path per entry in the same order.
		/// </summary>
		enum ResourceType
		{
			MultiCreate,					// 作成パネル
			Num
		}

		// 読み込むアセット名
		string[] ResourceNames	= new string[]
		{
			"Assets/Sim Assets/Interfaces/Prefabs/Quest/SimQuestUrlInvite.prefab",					// 作成パネル
		};

		DRAROTEC.SysResourceRequest[] requests_;
		SimUIURLMultiCreate multiCreate_;				// 作成パネル

		// ボタンパラメータ取得
		public SimUIButton buttonLine
		{
			get { return multiCreate_.buttonLine; }
		}

		// ボタンパラメータ取得
		public SimUIButton buttonCopy
		{
			get { return multiCreate_.buttonCopy; }
		}

		// 生成
		public override void cmdCreate()
		{
			switch (phase)
			{
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest[(int)ResourceType.Num];
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i] = DRAROTEC.SysResourceLoader.Load(ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				++phase;
				break;
			// This case runs again on each call until every request reports isDone, and only then
			// builds the panel.
			case 1:
				// すべてのリソース読み込みが完了したら
				bool canContinue = true;
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					if (!requests_[i].isDone)
					{
						canContinue = false;
						break;
					}
				}
				if (!canContinue)
					return;
				// The panel goes into this view's panelId with the CenterScale anchor, built from
				// the loaded prefab.
				GameObject dialog = SysUIPanelManager.Instantiate2d(panelId, DRAROTEC.SysUIAnchorType.CenterScale, requests_[(int)ResourceType.MultiCreate].prefab);
				multiCreate_ = dialog.GetComponent<SimUIURLMultiCreate>();
				// args[0] must be the SimJsonURLMultiCreate reply.
				multiCreate_.Setup((SimJsonURLMultiCreate)args[0]);
				Done();
				break;
			}
		}

		// 解放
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
		/// Each field is nulled after release, so a second call from OnDestroy after cmdRelease
		/// does nothing.
		/// </summary>
		protected void release_()
		{
			if (multiCreate_ != null)
			{
				GameObject.Destroy(multiCreate_.gameObject);
				multiCreate_ = null;
			}

			if (requests_ != null)
			{
				for (int i = 0; i < (int)ResourceType.Num; ++i)
				{
					requests_[i].UnloadAsset();
				}
				requests_ = null;
			}
		}
	}
}
