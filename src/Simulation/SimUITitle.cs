/*
 * Exposes the Game Start button and logo animation of the title panel, which SimSeqTitleTop uses
 * to skip the logo on touch and to wait before showing the other buttons.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// タイトル
	/// </summary>
	public class SimUITitle : MonoBehaviour
	{
		//************************************************************
		// インスペクタ変数
		//------------------------------------------------------------
		[SerializeField]
		private SimUIButton _buttonGameStart;	//!< ゲームスタート

		[SerializeField]
		private Animation		_anime;			//!< アニメーション

		//************************************************************
		// プロパティ
		//------------------------------------------------------------
		public SimUIButton buttonGameStart { get { return _buttonGameStart; } }
		public Animation anime { get { return _anime; } }
	}
}
