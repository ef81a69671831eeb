/*
 * Holds the inspector-assigned OK and invite buttons of the URL invite panel and exposes them
 * read-only.
 */
using UnityEngine;

namespace Simulation
{
//
// シミュレーション　URL招待のOKボタンパネル
//
	public class SimUIQuestButtonUrlInvite : MonoBehaviour
	{
		[SerializeField] SimUIButton		_buttonOK;
		[SerializeField] SimUIButton		_buttonInvite;

// プロパティ
		public SimUIButton		buttonOK			{ get { return _buttonOK; } }
		public SimUIButton		buttonInvite		{ get { return _buttonInvite; } }
	}
}
