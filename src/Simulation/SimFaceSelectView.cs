/*
 * Loads the face-change window and face-cell prefabs asynchronously, builds the face-selection UI
 * from them, and later tears both down. cmdCreate is stepped through phase: it issues the loads,
 * waits until every request is done, then instantiates the window and hands it the face-cell
 * prefab and faceList, so faceList must be set before phase 1 finishes. release_ destroys the
 * window and unloads the loaded assets, and runs from either cmdRelease or OnDestroy.
 */
using DRAROTEC;

namespace Simulation {
	public class SimFaceSelectView : SimPanelView {
		enum ResourceType {
			FaceChange,
			FaceModel,
			Num,
		}

		private DRAROTEC.SysResourceRequest[] requests_ = null;
		private SimUIFaceChange faceChange_ = null;

		private int[] faceList_ = null;

		/// <summary>
		/// Paths are indexed by ResourceType, so their order must match the enum.
		/// </summary>
		private string[] ResourceNames = new string[] {
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimFaceChangeWindow.prefab",
			"Assets/Sim Assets/Interfaces/Prefabs/Tutorial/SimFaceHunterModel.prefab"
		};
		public SimUIFaceChange faceChange { get{ return faceChange_; } }
		public int[] faceList { get{ return faceList_; } set{ faceList_ = value; } }


		public void deckObjectSetup (int deckId)
		{
		}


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
					// Returning leaves phase at 1, so this check repeats on each call until every
					// load is done.
					if (!requests_ [i].isDone)
						return;
				}
				
				faceChange_ = DRAROTEC.SysUIPanelManager.Instantiate2d(panelId, SysUIAnchorType.CenterScale, requests_[(int)ResourceType.FaceChange].prefab).GetComponent<SimUIFaceChange>();
				if (SimParamManager.jsonLoginData.nextTutorialId != 0) {
					faceChange_.Setup(requests_[(int)ResourceType.FaceModel].prefab, faceList_);
					faceChange_.ModelSetup();
				}else {
					// Outside the tutorial the list starts at the saved face minus one, clamped to
					// zero; a saved face of 3 gives start index 2, and a saved face of 0 gives 0.
					faceChange_.Setup(requests_[(int)ResourceType.FaceModel].prefab, faceList_, SimParamManager.jsonPlayerData.hunter.face -1 >= 0 ? SimParamManager.jsonPlayerData.hunter.face -1 : 0);
					faceChange_.ModelSetup();
					faceChange_.ModelChange(SimParamManager.jsonPlayerData.hunter.gender);
				}
				++phase;
				break;
			case 2:
				Done();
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
			if (faceChange_ != null) {
				UnityEngine.MonoBehaviour.Destroy (faceChange_.gameObject);
				faceChange_ = null;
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
