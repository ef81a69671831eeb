/*
 * Runs the guild-creation panel: it fills the two dropdowns with localized choices, shows a
 * creation notice with the 1,000 gold cost, and enables the create button only when the player
 * holds at least that much gold. Typed name and comment text, and dropdown choices, are copied
 * into display labels through event handlers that SetEvent attaches and RemoveEvent detaches. The
 * create button and the Escape key both set IsDone, which the owner polls. The owner then reads
 * the entered values through the properties.
 */
namespace Simulation {

/// <summary>
/// 集会所作成パネル.
/// </summary>
public class SimGuildOfficeCreateDialog : UnityEngine.MonoBehaviour {

	//*** field ***

	// 集会名入力用.
	[System.Serializable]
	private class GuildNameInputInfo {
		// 集会名入力用コンポーネント.
		public UIInput	mInput;
		// ラベル.
		public UILabel mLabel;
	}

	// 集会名入力用.
	[UnityEngine.SerializeField]
	private GuildNameInputInfo mGuildNameInputInfo;

	// 集会方針プルダウン用.
	[System.Serializable]
	private class GuildPolicyPulldownInfo {
		// ポップアップリストコンポーネント.
		public UIPopupList		mPopupList;
		// ラベル.
		public UILabel mLabel;
	}

	// 集会方針プルダウン用.
	[UnityEngine.SerializeField]
	private GuildPolicyPulldownInfo mGuildPolicyPulldownInfo;

	// 集会ひとこと入力用.
	[System.Serializable]
	private class GuildCommentInputInfo {
		// テキスト入力用コンポーネント.
		public UIInput		mInput;
		// ラベル.
		public UILabel mLabel;
	}

	// 集会ひとこと入力用.
	[UnityEngine.SerializeField]
	private GuildCommentInputInfo mGuildCommentInputInfo;

	// 参加方法プルダウン用.
	[System.Serializable]
	private class GuildJoinSystemPulldownInfo {
		// ポップアップリストコンポーネント.
		public UIPopupList		mPopupList;
		// ラベル.
		public UILabel mLabel;
	}

	// 参加方法プルダウン用.
	[UnityEngine.SerializeField]
	private GuildJoinSystemPulldownInfo mGuildJoinSystemPulldownInfo;

	// 集会作成時の注意文言.
	[UnityEngine.SerializeField]
	private UILabel mGuildCreateNotice;

	// ボタンコンポーネント.
	[UnityEngine.SerializeField]
	private SimUIButton mCreateButton;

	// アニメーションコンポーネント.
	[UnityEngine.SerializeField]
	private UnityEngine.Animation		mAnime;

	// プルダウンリストのラベルのローカライズ時対策
	private bool mIsInitPulldown;

	//*** property ***

	// 集会名入力用.
	public string GuildNameValue {
        // Reads and writes the input widget directly, so the value is never cached here and
        // setting it changes what the widget shows.
        get { return mGuildNameInputInfo.mInput.value; }
        set { mGuildNameInputInfo.mInput.value = value; }
    }

	// 集会方針プルダウンの値.
	public string GuildPolicyPulldownValue {
        get { return mGuildPolicyPulldownInfo.mPopupList.value; }
        set { mGuildPolicyPulldownInfo.mPopupList.value = value; }
    }

	// 集会方針プルダウンの選択番号.
	public int GuildPolicyPulldownIndex {
        // Index of the chosen entry in the policy list's items, which Start replaces with
        // localized strings.
        get { return mGuildPolicyPulldownInfo.mPopupList.Index; }
        set { mGuildPolicyPulldownInfo.mPopupList.Index = value; }
    }

	// 集会ひとこと入力用.
	public string GuildCommentValue {
        get { return mGuildCommentInputInfo.mInput.value; }
        set { mGuildCommentInputInfo.mInput.value = value; }
    }

	// 参加方法プルダウンの値.
	public string GuildJoinValue {
        get { return mGuildJoinSystemPulldownInfo.mPopupList.value; }
        set { mGuildJoinSystemPulldownInfo.mPopupList.value = value; }
    }

	// 参加方法プルダウンの選択番号.
	public int GuildJoinIndex {
        get { return mGuildJoinSystemPulldownInfo.mPopupList.Index; }
        set { mGuildJoinSystemPulldownInfo.mPopupList.Index = value; }
    }

	// 終了フラグ.
	public bool IsDone { get; set; }

	// ボタンコンポーネント取得.
	public SimUIButton CreateButton {
		get { return mCreateButton; }
	}

	// アニメーションコンポーネント取得.
	public UnityEngine.Animation Anime {
		get { return mAnime; }
	}

	//*** function ***

	// 初期化.
	public void Start() {
		// Handlers are attached before the item lists and labels are replaced below, so any change
		// event raised by that setup already reaches them.
		SetEvent();

		// プルダウンリストの選択肢にローカライズ文言を適用
		mGuildPolicyPulldownInfo.mPopupList.items = GetLocalizePopupList(mGuildPolicyPulldownInfo.mPopupList.items);
		// Each list's items are swapped for a new list of the same length and order, so a stored
		// index still points at the same choice.
		mGuildJoinSystemPulldownInfo.mPopupList.items = GetLocalizePopupList(mGuildJoinSystemPulldownInfo.mPopupList.items);

		// プルダウンリスト
		mGuildPolicyPulldownInfo.mLabel.text = DRAROTEC.SysTextData.GetText("guild_office_create_guild_policy_type_1");
		// The labels start on the first choice's text rather than the popup's own value.
		mGuildJoinSystemPulldownInfo.mLabel.text = DRAROTEC.SysTextData.GetText("guild_office_create_guild_join_system_type_1");

		// 集会作成時の注意文言
		mGuildCreateNotice.text = DRAROTEC.SysTextData.GetText(
			"guild_office_create_guild_notice",
			1000.ToString("#,0")
		);

		// OKボタン制御
		SetEnableOKButton();

		// プルダウンリストのラベルのローカライズ時対策
		mIsInitPulldown = true;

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
		// Unity does not call a method of this name by itself, so the owner has to call it to
		// detach the handlers SetEvent added.
		RemoveEvent();
	}

	// イベント追加.
	public void SetEvent() {
		EventDelegate.Add(mGuildNameInputInfo.mInput.onSubmit, OnChangeGuildName);
		EventDelegate.Add(mGuildCommentInputInfo.mInput.onSubmit, OnChangeGuildComment);
		EventDelegate.Add(mGuildPolicyPulldownInfo.mPopupList.onChange, OnChangeGuildPolicy);
		EventDelegate.Add(mGuildJoinSystemPulldownInfo.mPopupList.onChange, OnChangeGuildJoinSystem);

		// ボタン登録
		mCreateButton.onPressOn	+= OnPressCreateButton;
	}

	// イベント削除.
	public void RemoveEvent() {
		EventDelegate.Remove(mGuildNameInputInfo.mInput.onSubmit, OnChangeGuildName);
		EventDelegate.Remove(mGuildCommentInputInfo.mInput.onSubmit, OnChangeGuildComment);
		EventDelegate.Remove(mGuildPolicyPulldownInfo.mPopupList.onChange, OnChangeGuildPolicy);
		EventDelegate.Remove(mGuildJoinSystemPulldownInfo.mPopupList.onChange, OnChangeGuildJoinSystem);

		//ボタン削除
		mCreateButton.onPressOn	-= OnPressCreateButton;
	}

	// OKボタン制御
	private void SetEnableOKButton() {
		// 所持goldが1000未満なら押下禁止
		bool flg = (SimParamManager.jsonHome.userParam.gold >= 1000);
		mCreateButton.isEnable = flg;
		mCreateButton.isDim = !flg;
	}

	// プルダウンリストのローカライズ発動
	private System.Collections.Generic.List<string> GetLocalizePopupList(System.Collections.Generic.List<string> list) {
		// Builds a new list, leaving the caller's list untouched, and returns an empty list for an
		// empty input.
		System.Collections.Generic.List<string> localizeList = new System.Collections.Generic.List<string>();

		// Each entry of the incoming list is treated as a text key and looked up in the system
		// text table.
		foreach (string key in list) {
			string value = DRAROTEC.SysTextData.GetText(key);

			// ローカライズ文言が「[未設定]」の場合は、keyをListに入れる
			// PopupList.SetLocalizeValueでValueにローカライズ文言が入る仕様のため
			if (value == "[未設定]") {
				localizeList.Add(key);
			}
			// ローカライズ文言が「[未設定]」以外の場合は、ローカライズ文言をListに入れる
			else {
				localizeList.Add(value);
			}
		}

		return localizeList;
	}

	// 作成ボタン押下
	private void OnPressCreateButton(int buttonNo) {
		// Only sets the finish flag; the entered values are left for the owner to read from the
		// properties.
		IsDone = true;
	}

	// 集会名テキスト入力
	private void OnChangeGuildName() {
		// Runs on submit, not on every keystroke, so the label changes only once input is
		// confirmed.
		mGuildNameInputInfo.mLabel.text = mGuildNameInputInfo.mInput.value;
	}

	// 集会方針プルダウン入力
	private void OnChangeGuildPolicy() {
		// While the init flag is up, policy changes leave the label unchanged.
		if (mIsInitPulldown) {
			return;
		}
		mGuildPolicyPulldownInfo.mLabel.text = mGuildPolicyPulldownInfo.mPopupList.value;
	}

	// ひとことテキスト入力
	private void OnChangeGuildComment() {
		mGuildCommentInputInfo.mLabel.text = mGuildCommentInputInfo.mInput.value;
	}

	// 参加方法プルダウン入力
	private void OnChangeGuildJoinSystem() {
		if (mIsInitPulldown) {
			// The first join-system change after Start clears the flag and is itself skipped, so
			// from then on both dropdowns update their labels.
			mIsInitPulldown = false;
			return;
		}
		mGuildJoinSystemPulldownInfo.mLabel.text = mGuildJoinSystemPulldownInfo.mPopupList.value;
	}
}

} // namespace Simulation
