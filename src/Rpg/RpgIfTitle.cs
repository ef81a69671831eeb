using UnityEngine;

namespace Rpg {
	/// <summary>
	/// タイトル
	/// </summary>
	public class RpgIfTitle : MonoBehaviour {

		/// <summary>
		/// タイトルのイベントリスナー
		/// </summary>
		[SerializeField]
		private UIEventListener _eventListener;

		/// <summary>
		/// Listenerの取得
		/// </summary>
		public UIEventListener eventListener {
			// Callers attach their tap handlers to the title through this listener.
			get {
				return _eventListener;
			}
		}
	}
}
