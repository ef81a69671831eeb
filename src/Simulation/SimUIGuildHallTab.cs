/*
 * Marks one guild hall tab as current and returns every other tab button to its normal look,
 * matching each button to the tab type whose numeric value equals its array position.
 */
namespace Simulation {

/// <summary>
/// 集会所タブ表示用上部ボタン.
/// </summary>
public class SimUIGuildHallTab : UnityEngine.MonoBehaviour {

	//*** field ***

	// タブボタン.
	[UnityEngine.SerializeField]
	private SimUIGuildHallTabButton[]
	_tabButton = new SimUIGuildHallTabButton[3];

	//*** property ***
	
	// タブボタン.
	public SimUIGuildHallTabButton[] tabButton {
		get { return _tabButton; }
		set { _tabButton = value; }
	}

	//*** function ***

	public void Setup(GuildHallTabType type) {
		// If the type's value is past the last index, no button matches and every tab ends up
		// Normal; this method never sets Lock.
		for (int i=0; i < _tabButton.Length; i++) {
			if (type == (GuildHallTabType)i) {
				_tabButton[i].Setup(GuildTabButtonType.Current);
			}
			else {
				_tabButton[i].Setup(GuildTabButtonType.Normal);
			}
		}
	}
}

} // namespace Simulation
