/*
 * Switches a guild hall tab button between its normal, current and locked looks. Setup activates
 * exactly one of three child objects and hides the other two. The click component is exposed so
 * the owner can attach handlers.
 */
namespace Simulation {

/// <summary>
/// 集会所タブ選択用ボタン（上）の状態.
/// </summary>
public class SimUIGuildHallTabButton : UnityEngine.MonoBehaviour {

	//*** field ***

	// タブボタン操作用コンポーネント.
	[UnityEngine.SerializeField] private SimUIButton mTabButton;
	// 通常時のタブボタンオブジェクト.
	[UnityEngine.SerializeField] private UnityEngine.GameObject mNormalBtn;
	// カレントのタブボタンオブジェクト.
	[UnityEngine.SerializeField] private UnityEngine.GameObject mCurrentBtn;
	// ロック時のタブボタンオブジェクト.
	[UnityEngine.SerializeField] private UnityEngine.GameObject mLockBtn;

	//*** property ***

	// タブボタン操作用コンポーネント.
	public SimUIButton TabButton {
		get { return mTabButton; }
	}

	//*** function ***

	public void Setup(GuildTabButtonType type) {
		// A value outside the three cases leaves all three objects unchanged.
		switch (type) {
		case GuildTabButtonType.Normal:
			mNormalBtn.SetActive(true);
			mCurrentBtn.SetActive(false);
			mLockBtn.SetActive(false);
			break;

		case GuildTabButtonType.Current:
			mNormalBtn.SetActive(false);
			mCurrentBtn.SetActive(true);
			mLockBtn.SetActive(false);
			break;

		case GuildTabButtonType.Lock:
			mNormalBtn.SetActive(false);
			mCurrentBtn.SetActive(false);
			mLockBtn.SetActive(true);
			break;
		}
	}
}

} // namespace Simulation
