/*
 * Holds references to the guild hall information widgets: four action buttons plus labels for
 * name, level, stored gold and medals, comment, master, member count, policy, join condition and
 * two rankings. It contains no logic. Each reference is assigned in the Inspector and exposed
 * read-only, so the owning screen fills the labels and attaches the button handlers.
 */
namespace Simulation {

/// <summary>.
/// 集会所情報操作.
/// </summary>
public class SimUIGuildHallInfo : UnityEngine.MonoBehaviour {

	//*** field ***

	// 昇格ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mLvupButton;

	// 削除ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mRemoveButton;

	// メンバーリストボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mMemberListButton;

	// 設定ボタン.
	[UnityEngine.SerializeField]
	private SimUIButton
	mSettingsButton;

	// 集会所情報_集会名.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildName;

	// 集会所情報_現在のLV.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildLv;

	// 集会所情報_貯めたGold.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildGold;

	// 集会所情報_貯めたメダル数.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildMedal;

	// 集会所情報_ひとこと.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildComment;

	// 集会所情報_マスター名.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildMasterName;

	// 集会所情報_集会人数/最大人数.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildMemberNum;

	// 集会所情報_集会方針.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildPolicy;

	// 集会所情報_加入条件.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildJoin;

	// 集会所情報_貯めたGold最大ランキング.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildTopRanking;

	// 集会所情報_獲得貯めたGoldランキング.
	[UnityEngine.SerializeField]
	private UILabel
	mGuildNowRanking;

	//*** property ***

	public SimUIButton LvupButton {
		// These getters return the serialized references as assigned and never check them for
		// null, so a slot left empty in the Inspector comes back as null.
		get { return mLvupButton; }
	}

	/// <summary>
	/// Exposed so the owner can attach click handlers; this class attaches none itself.
	/// </summary>
	public SimUIButton RemoveButton {
		get { return mRemoveButton; }
	}

	public SimUIButton MemberListButton {
		get { return mMemberListButton; }
	}

	public SimUIButton SettingsButton {
		get { return mSettingsButton; }
	}

	/// <summary>
	/// The owner writes label text through these getters; nothing here formats or refreshes values.
	/// </summary>
	public UILabel GuildName {
		get { return mGuildName; }
	}

	public UILabel GuildLv {
		get { return mGuildLv; }
	}

	public UILabel GuildGold {
		get { return mGuildGold; }
	}

	public UILabel GuildMedal {
		get { return mGuildMedal; }
	}

	public UILabel GuildComment {
		get { return mGuildComment; }
	}

	public UILabel GuildMasterName {
		get { return mGuildMasterName; }
	}

	public UILabel GuildMemberNum {
		get { return mGuildMemberNum; }
	}

	public UILabel GuildPolicy {
		get { return mGuildPolicy; }
	}

	public UILabel GuildJoin {
		get { return mGuildJoin; }
	}

	/// <summary>
	/// The two ranking labels are separate widgets; which ranking goes where is up to the code that
	/// fills them.
	/// </summary>
	public UILabel GuildTopRanking {
		get { return mGuildTopRanking; }
	}

	public UILabel GuildNowRanking {
		get { return mGuildNowRanking; }
	}
}

} // namespace Simulation
