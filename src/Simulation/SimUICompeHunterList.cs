/*
 * A component on the hunter list prefab that exposes its title label and OK button; the entrant
 * list window subscribes to the OK button's onPressOn through okButton.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUICompeHunterList : MonoBehaviour
	{
		[SerializeField]	private	UILabel					_titleLabel;						///< 名前.
		[SerializeField]	private	SimUIButton				_okButton;							///< OKボタン.

		/* getter/setter ----------------------------------------------------- */
		public	UILabel					titleLabel	{ get { return _titleLabel;			} set { _titleLabel = value;	} }
		public	SimUIButton				okButton	{ get { return _okButton;			} set { _okButton = value;		} }
	}
}
