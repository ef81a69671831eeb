/*
 * Loads the hunter-name prefab asynchronously, instantiates it and sets up its hunter model with
 * the home user's gender and face. cmdCreate is stepped through phase: phase 0 issues the load,
 * and phase 1 returns until the load is done, then builds the UI and calls Done. release_ destroys
 * the UI and unloads the asset from either cmdRelease or OnDestroy, and its null checks make a
 * second call do nothing.
 */
using DRAROTEC;

namespace Simulation {
	public class SimHunterNameView : SimPanelView {
		enum ResourceType {
			HunterName,
			Num,
		}
		
		private DRAROTEC.SysResourceRequest[] requests_ = null;
		private SimUIHunterName hunterName_ = null;
		
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimUserName.prefab"
		};
		
		public SimUIHunterName hunterName { get{ return hunterName_; } }
		
		//==============================================
		// 生成
		public override void cmdCreate()
		{
			switch (phase) {
			case 0:
				requests_ = new DRAROTEC.SysResourceRequest [(int)ResourceType.Num];
				// リソースをロードするコマンド
				for(int i = 0; i < (int)ResourceType.Num; ++i){
					requests_[i] = DRAROTEC.SysResourceLoader.Load (ResourceNames[i], DRAROTEC.SysResourceLoadType.Async);
				}
				++phase;
				break;
				
			case 1:	// 全てのリソース読み込み完了待ち
				for(int i = 0; i < (int)ResourceType.Num; ++i){
					if (!requests_ [i].isDone)
						return;
				}
				
				hunterName_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.HunterName].prefab).GetComponent<SimUIHunterName>();
				// Gender and face are read from the home friend-list entry at the user's rank, the
				// same entry that SimFaceSelectWindow.SetHunterData writes.
				hunterName_.hunterModel.SetupFaceSelect (
					1140000000,
					1010000000,
					1020000000,
					1030000000,
					SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.gender,
					SimParamManager.jsonHome.friendList[SimHunterUtil.GetHomeUserRank()].hunter.face,
					SimHunterUtil.GetCullingLayerName(0)
					);
				// The camera's culling mask is set to the model's layer mask so that the camera
				// draws that model.
				hunterName_.hunterCamera.cullingMask = hunterName_.hunterModel.layerMask;
				Done ();
				break;
			}
		}

		//==============================================
		// 解放
		public override void cmdRelease()
		{
			release_();
			Done();
		}
		// 遅延破棄の対策
		protected override void OnDestroy()
		{
			release_();
			base.OnDestroy();
		}
		protected void release_()
		{
			// UI破棄
			if (hunterName_ != null) {
				UnityEngine.MonoBehaviour.Destroy (hunterName_.gameObject);
				hunterName_ = null;
			}
			
			// 取得したリソースの破棄
			// 生成(Instantiate)したインスタンスを破棄しても、リソース本体はメモリ上に残り続けるので、
			// リソースを利用しなくなった時点で必ずUnloadAsset()で解放する。
			if (requests_ != null) {
				for (int i = 0; i < (int)ResourceType.Num; ++i) {
					requests_[i].UnloadAsset ();
				}
				requests_ = null;
			}
		}
	}
}
