/*
 * Runs the friend-search panel: on Start it attaches a submit handler that copies the typed friend
 * ID into its display label, and it resets the finish flag. The search, helper and invitation
 * buttons are only exposed through properties, so the owner attaches their handlers. In this class
 * IsDone turns true only when Escape is pressed. Destroy detaches the submit handler again and has
 * to be called by the owner.
 */
namespace Simulation {

/// <summary>
/// 集会所フレンド検索パネル.
/// </summary>
public class SimGuildOfficeFriendSearchDialog : UnityEngine.MonoBehaviour {

	//*** field ***

	// フレンドID入力用.
	[System.Serializable]
	private class FriendIDInputInfo {
		// テキスト入力用コンポーネント.
		public UIInput	mInput;
		// ラベル.
		public UILabel mLabel;
	}

	// フレンドID入力用.
	[UnityEngine.SerializeField]
	private FriendIDInputInfo mFriendIDInputInfo;

	// 検索ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton mSearchButton;

	// ヘルパーボタン.
	[UnityEngine.SerializeField]
	private SimUIButton mHelperButton;

	// 招待ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton mInvitationButton;

	// アニメーションコンポーネント.
	[UnityEngine.SerializeField]
	private UnityEngine.Animation		mAnime;

	//*** property ***

	// フレンドID入力用.
	public string FriendIDValue {
        // Goes straight to the input widget, so reading it returns the current text, submitted or
        // not.
        get { return mFriendIDInputInfo.mInput.value; }
        set { mFriendIDInputInfo.mInput.value = value; }
    }

	// 終了フラグ.
	public bool IsDone { get; set; }

	// 検索ボタン.
	public SimUIButton SearchButton {
		get { return mSearchButton; }
	}

	// ヘルパーボタン.
	public SimUIButton HelperButton {
		get { return mHelperButton; }
	}

	// 招待ボタン.
	public SimUIButton InvitationButton {
		get { return mInvitationButton; }
	}

	// アニメーションコンポーネント取得.
	public UnityEngine.Animation Anime {
		get { return mAnime; }
	}

	//*** function ***

	// 初期化.
	public void Start() {
		SetEvent();

		// 検索ボタンのENABLE制御
		SetEnableFriendIDSearchButton();

		// 終了フラグ
		IsDone = false;
	}

	// アップデート.
	public void Update() {
		// バックキーが押されたらリターン
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			IsDone = true;
	}

	// 破棄.
	public void Destroy() {
		RemoveEvent();
	}

	// イベント追加.
	public void SetEvent() {
		// Submit fires when input is confirmed, so the label follows confirmed text only.
		EventDelegate.Add(mFriendIDInputInfo.mInput.onSubmit, OnChangeFriendID);
	}

	// イベント削除.
	public void RemoveEvent() {
		EventDelegate.Remove(mFriendIDInputInfo.mInput.onSubmit, OnChangeFriendID);
	}

	// 検索ボタンのENABLE制御
	private void SetEnableFriendIDSearchButton() {
	}

	// フレンドIDテキスト入力
	private void OnChangeFriendID() {
		mFriendIDInputInfo.mLabel.text = mFriendIDInputInfo.mInput.value;
	}
}

} // namespace Simulation
