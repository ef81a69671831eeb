/*
 * Holds the three inspector-assigned buttons (start, equipment change, go to quest) and exposes
 * each through a read-write property, so other code can reach or replace them.
 */
using UnityEngine;

namespace Simulation {
public class SimUIArousalBtn : MonoBehaviour
{
	#region Member Variables
	[SerializeField]
	private SimUIButton		_startButton;		//開始ボタン
	[SerializeField]
	private SimUIButton		_changeButton;		//装備交換ボタン
	[SerializeField]
	private SimUIButton		_questButton;		//クエストへボタン
	#endregion

	#region Properties
	public SimUIButton startButton
	{
		get { return _startButton;}
		set { _startButton = value;}
	}
	public SimUIButton changeButton
	{
		get { return _changeButton;}
		set { _changeButton = value;}
	}
	public SimUIButton questButton
	{
		get { return _questButton;}
		set { _questButton = value;}
	}

	#endregion
}

}
