/*
 * Holds Inspector references for the guild hall settings form: a settings button, text inputs for
 * name and comment, and dropdowns for policy and join condition. It has no logic of its own; the
 * owner reads and writes the widgets through read-only properties and attaches the button handler.
 */
namespace Simulation {

/// <summary>.
/// 集会所設定操作.
/// </summary>
public class SimUIGuildHallSettings : UnityEngine.MonoBehaviour {

	//*** field ***

	// 設定ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mSettingsButton;

	// 集会所設定_集会名テキスト入力用コンポーネント.
	[UnityEngine.SerializeField]
	private UIInput
	mGuildName;

	// 集会所設定_ひとことテキスト入力用コンポーネント.
	[UnityEngine.SerializeField]
	private UIInput
	mGuildComment;

	// 集会所設定_集会方針選択肢.
	[UnityEngine.SerializeField]
	private UIPopupList
	mGuildPolicy;

	// 集会所設定_参加条件選択肢.
	[UnityEngine.SerializeField]
	private UIPopupList
	mGuildJoin;

	//*** property ***

	public SimUIButton SettingsButton {
		get { return mSettingsButton; }
	}

	/// <summary>
	/// Returns the widget itself, so its current value is read from the UIInput at call time.
	/// </summary>
	public UIInput GuildName {
		get { return mGuildName; }
	}

	public UIInput GuildComment {
		get { return mGuildComment; }
	}

	public UIPopupList GuildPolicy {
		get { return mGuildPolicy; }
	}

	public UIPopupList GuildJoin {
		get { return mGuildJoin; }
	}
}

} // namespace Simulation
