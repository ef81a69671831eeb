/*
 * Shows a quest restriction message and hides the whole panel when there is no data or the message
 * is empty; Awake clears it at start.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIQuestLimitation : MonoBehaviour {
		[SerializeField] private GameObject _root = null;
		[SerializeField] private UILabel _labelMessage = null;

		private void Awake() {
			Clear();
		}

		public void Setup( SimJsonQuestQualifyData qualifyData ) {
			if (qualifyData == null) {
				_root.SetActive( false );
				_labelMessage.text = string.Empty;
			} else {
				_root.SetActive( !DRAROTEC.SysStringExtension.IsNullOrEmpty( qualifyData.message ) );
				_labelMessage.text = qualifyData.message;
			}
		}

		public void Clear() {
			Setup( null );
		}
	}
}
