/*
 * Builds the scrolling list behind the guild office friend window in two stepped commands driven
 * by phase. cmdCreate loads the scroll view and cell prefabs asynchronously, instantiates the
 * scroll view and resets it. cmdCreateCell then builds rows from
 * SimParamManager.jsonQuestHelper.helper. Only a few row objects are made, and the scroll view
 * wraps them over the whole list. Release undoes both commands and is safe to run twice, since it
 * is reached from cmdRelease and OnDestroy.
 */
namespace Simulation {

/// <summary>.
/// 集会所フレンド仮表示用リストビュー.
/// </summary>
public class SimGuildOfficeFriendSearchListView : SimPanelView {

	//*** field ***

	private enum ResourceType {
		SCROLL_VIEW = 0,
		CELL,

		/// <summary>
		/// Count sentinel: its value, 2, sizes the request array and the load loops, so the entries
		/// of RESOURCE_NAME_TABLE have to stay in the same order as this enum.
		/// </summary>
		SIZE_OF,
	}
	
	// リソースのアセットパス
	private string[] RESOURCE_NAME_TABLE = {
		"Assets/Sim Assets/Interfaces/Prefabs/Common/SimUIScrollView.prefab",

		// セル
		"Assets/Sim Assets/Interfaces/Prefabs/Guild/InformationOffice/SimGuildOfficeFriendListCell.prefab",
	};

	// 生成するセル数の上限
	private int NUM_CELLS = 5;

	// リクエスト.
	private DRAROTEC.SysResourceRequest[]	mRequests;

	// ビュー関連
	private UnityEngine.GameObject			mScrollViewObject;
	private SimUIScrollView						mScrollView;

	private System.Collections.Generic.List<SimGuildOfficeFriendSearchListCell> mFriendSearchListCell = 
		new System.Collections.Generic.List<SimGuildOfficeFriendSearchListCell>();

	//*** property ***

	public System.Collections.Generic.List<SimGuildOfficeFriendSearchListCell> FriendSearchListCell {
		get { return mFriendSearchListCell; }
	}

	//*** function ***

	// 生成.
	public override void cmdCreate() {
		switch (phase) {
		case 0:	// リソース読込.
			mRequests = new DRAROTEC.SysResourceRequest[(int)ResourceType.SIZE_OF];
			for (int i = 0; i < (int)ResourceType.SIZE_OF; i++) {
				// All loads start in the same frame and then complete on their own.
				mRequests[i] = DRAROTEC.SysResourceLoader.Load(RESOURCE_NAME_TABLE[i], DRAROTEC.SysResourceLoadType.Async);
			}
			phase++;
			break;
				
		case 1:	// リソース待ち.
			for (int i = 0; i < (int)ResourceType.SIZE_OF; i++) {
				// Returns while any request is pending, so phase 1 repeats on later calls until
				// both prefabs are ready.
				if (!mRequests[i].isDone)
					return;
			}

			// インスタンス生成
			mScrollViewObject = DRAROTEC.SysUIPanelManager.Instantiate2d(
				panelId, DRAROTEC.SysUIAnchorType.Center, mRequests[(int)ResourceType.SCROLL_VIEW].prefab);
			mScrollView = mScrollViewObject.GetComponent<SimUIScrollView>();
			phase++;
			break;
		
		case 2:
			// スクロールビューリセット.
			mScrollView.ResetPosition();

			Done(null);
			break;
		}
	}
	
	// 解放.
	public override void cmdRelease() {
		Release();
		Done(null);
	}

	// 破棄時処理.
	protected override void OnDestroy() {
		Release();

		base.OnDestroy();
	}

	// リソース解放.
	protected void Release() {
		// リソース解放
		mFriendSearchListCell.Clear();

		// The null checks make a second Release a no-op, so the cmdRelease path and the OnDestroy
		// path can both run.
		if (mScrollViewObject != null) {
			UnityEngine.Object.Destroy(mScrollViewObject);
			mScrollViewObject = null;
			mScrollView = null;
		}

		// リクエスト解放
		if (mRequests != null) {
			for (int i = 0; i < mRequests.Length; ++i) {
				// Each request unloads its asset here, which also covers the cell prefab the rows
				// were made from.
				mRequests[i].UnloadAsset();
			}
			mRequests = null;
		}
	}

	// セル作成.
	public void cmdCreateCell() {
		switch (phase) {
		case 0:	// 作成開始
			// すでに作成済みのセルがあれば破棄.
			mScrollView.ClearCells(true);
			mFriendSearchListCell.Clear();

			// リストビュー情報取得
			SimJsonPlayerData[] playerDatas = SimParamManager.jsonQuestHelper.helper;

			// セルのラップ
			mScrollView.WrapCell(true, playerDatas.Length);

			// セル生成
			for (int i = 0, minNum = System.Math.Min(NUM_CELLS, playerDatas.Length); i < minNum; ++i) {
				var info = DRAROTEC.SysUIPanelManager.Instantiate2d(
					panelId, DRAROTEC.SysUIAnchorType.Center, mRequests[(int)ResourceType.CELL].prefab);
				var cell = info.GetComponent<SimGuildOfficeFriendSearchListCell>();

				mScrollView.AddCell(cell);

				mFriendSearchListCell.Add(cell);
				cell.Setup(playerDatas, i, i, SimGuildOfficeFriendSearchListCell.CellType.HELPER);
			}

			phase++;
			break;
		
		case 1: // スクロールビューリセット.
			mScrollView.ResetPosition();

			Done(null);
			break;
		}
	}
}

} // namespace Simulation
