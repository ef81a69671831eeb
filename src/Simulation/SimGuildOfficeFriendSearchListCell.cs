/*
 * Fills one scrolling list row with a player's level, name, total power, weapon icon, 3D hunter
 * model, friend and favourite markers, and optional rank and degree widgets. The public Setup
 * takes the whole player array plus an index, stores both, and hands the indexed entry to a
 * private overload that does the drawing. The row shows either a guild-join button or an invite
 * button, depending on whether the local player is in a guild. Its buttons are exposed for the
 * owning window to attach handlers.
 */
namespace Simulation {

/// <summary>.
/// 集会所フレンド仮表示用リストセル.
/// </summary>
public class SimGuildOfficeFriendSearchListCell : SimUICell {

	/// <summary>
	/// Row kind passed to Setup and stored in mCellType.
	/// </summary>
	public enum CellType {
		HELPER,
		INVITE,
		INVITE_CANCEL,
	}

	//*** field ***

	// ハンター情報_レベル.
	[UnityEngine.SerializeField]
	private UILabel
	mLevelLabel;

	// ハンター情報_名前.
	[UnityEngine.SerializeField]
	private UILabel
	mNameLabel;

	// ハンター情報_総合力.
	[UnityEngine.SerializeField]
	private UILabel
	mTotalPowerLabel;

	// ハンター情報_武器アイコン.
	[UnityEngine.SerializeField]
	private UISprite
	mWeaponSprite;

	// ハンター変身セット.
	[UnityEngine.SerializeField]
	private SimUIHunterModel
	mHunterModel;

	// ハンターカメラ.
	[UnityEngine.SerializeField]
	private UnityEngine.Camera
	mHunterCamera;

	// フレンド検索セルボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mCellButton;

	// フレンド請求中.
	[UnityEngine.SerializeField]
	private UILabel
	mFriendLabel;

	// フレンド.
	[UnityEngine.SerializeField]
	private UILabel
	mRealFriendLabel;

	// お気に入り.
	[UnityEngine.SerializeField]
	private UISprite
	mFavoriteSprite;

	// 宝冠.
	[UnityEngine.SerializeField]
	private SimUIHunterRank
	mHunterRank;

	// 勲章.
	[UnityEngine.SerializeField]
	private SimUIHunterDegree
	mHunterDegree;

	// 最終プレイ時の表示.
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject
	mRequestObject;

	// 集会加入ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mGuildButton;

	// 招待ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mInviteButton;

	// 招待取消ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mInviteCancelButton;

	// 最終プレイ時間.
	[UnityEngine.SerializeField]
	private UILabel
	mLastPlayTime;

	// プレイヤーデータ.
	private SimJsonPlayerData[] mPlayerDatas;

	// フレンドセルタイプ.
	private CellType mCellType;

	//*** property ***

	// ハンター変身セット.
	public SimUIHunterModel HunterModel {
		get { return mHunterModel; }
	}

	// ハンターカメラ.
	public UnityEngine.Camera HunterCamera {
		get { return mHunterCamera; }
	}

	// フレンド検索セルボタン.
	public SimUIButton CellButton {
		get { return mCellButton; }
	}

	// 集会加入ボタン.
	public SimUIButton GuildButton {
		get { return mGuildButton; }
	}

	// 招待ボタン.
	public SimUIButton InviteButton {
		get { return mInviteButton; }
	}

	// 招待取消ボタン.
	public SimUIButton InviteCancelButton {
		get { return mInviteCancelButton; }
	}

	//*** function ***

	// セットアップ.
	public void Setup(SimJsonPlayerData[] playerDatas, int cellNo, int listIndex, CellType cellType) {
		// The array is kept by reference, so later changes to it are seen through mPlayerDatas.
		mPlayerDatas = playerDatas;
		mCellType = cellType;

		this.listIndex = listIndex;
		// listIndex must be within playerDatas; an index equal to or past its length throws before
		// anything is drawn.
		Setup(playerDatas[listIndex], cellNo, listIndex, cellType);
	}

	// セットアップ
	private void Setup(SimJsonPlayerData playerData, int cellNo, int listIndex, CellType cellType) {
		mCellType = cellType;
		// listIndex is kept on the cell so the owner can map a pressed row back to its entry in
		// the player array.
		this.listIndex = listIndex;

		// レベル
		mLevelLabel.text = playerData.level.ToString();

		// 勲章
		if (mHunterDegree != null) {
			// Rank and degree widgets are optional on the prefab; a missing one is skipped rather
			// than failing.
			mHunterDegree.Setup(playerData.degreeData);
		}

		// 名前
		mNameLabel.text = playerData.name;
		
		// 総合力
		mTotalPowerLabel.text = playerData.hunter.totalPower.ToString();

		// 武器アイコン
		SimJsonGearBaseData gear = SimBaseDataUtil.GetBaseData(playerData.hunter.weapon);
		// The weapon ID is resolved to its base gear data first, and the icon sprite name comes
		// from that.
		mWeaponSprite.spriteName = SimIconUtil.GetEquipIconName(gear);

		// プレイヤーモデル
		mHunterModel.Setup(playerData, SimHunterUtil.GetCullingLayerName(cellNo));
		mHunterCamera.cullingMask = mHunterModel.layerMask;

		// フレンドステータス
		mFriendLabel.gameObject.SetActive(
			playerData.friend == 1);
		mRealFriendLabel.gameObject.SetActive(
			playerData.friend == 2);

		// お気に入り
		mFavoriteSprite.gameObject.SetActive(playerData.favorite);

		// ランク
		if (mHunterRank != null) {
			mHunterRank.Setup(playerData.rank);
		}

		// セットボタンの表示
		mGuildButton.gameObject.SetActive(!SimParamManager.guildManager.isGuild);
		mInviteButton.gameObject.SetActive(SimParamManager.guildManager.isGuild);
	}
}

} // namespace Simulation
