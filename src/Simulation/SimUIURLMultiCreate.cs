/*
 * Shows the room message from the create reply and exposes the invite and copy buttons, showing
 * the invite button only when the reply's line flag is set.
 */
using UnityEngine;

namespace Simulation
{
//
// シミュレーション　ソーシャルマルチ作成パネル
//
	public class SimUIURLMultiCreate : MonoBehaviour
	{
		[SerializeField] SimUIButton	_buttonLine;				// 招待ボタン
		[SerializeField] SimUIButton	_buttonCopy;				// コピーボタン
		[SerializeField] UILabel		_labelMessage;				// 部屋番号メッセージラベル

// プロパティ
		public SimUIButton		buttonLine			{ get { return _buttonLine; } }
		public SimUIButton		buttonCopy			{ get { return _buttonCopy; } }

		public void Setup(SimJsonURLMultiCreate jsonData)
		{
			_labelMessage.text	= jsonData.message;
			// isDisplay follows the reply's line flag.
			_buttonLine.isDisplay	= jsonData.line;
		}
	}
}
