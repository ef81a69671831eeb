/*
 * Registers this object's camera with the SysCameraClip singleton and the optional UI camera with
 * SysUIPanelManager in Start, and removes both in OnDestroy; a missing singleton or unset UI
 * camera is skipped.
 */
using UnityEngine;


namespace DRAROTEC {
	public class SysCamera : MonoBehaviour {
		[SerializeField]
		SysCameraType _cameraType;
		public SysCameraType cameraType {
			get { return _cameraType; }
		}

		[SerializeField]
		UICamera _uiCamera;

		void Start () {
			if ( SysSingletonBase<SysCameraClip>.instance != null ) {
				SysSingletonBase<SysCameraClip>.instance.AddCamera ( camera, cameraType );
			}

			if ( _uiCamera != null ) {
				SysUIPanelManager.AddUICamera ( _uiCamera );
			}
		}
		
		void OnDestroy () {
			if ( SysSingletonBase<SysCameraClip>.instance != null ) {
				SysSingletonBase<SysCameraClip>.instance.RemoveCamera ( camera );
			}

			if ( _uiCamera != null ) {
				SysUIPanelManager.RemoveUICamera ( _uiCamera );
			}
		}
	}
}
