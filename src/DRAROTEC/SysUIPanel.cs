/*
 * Wraps an NGUI UIPanel and an anchor array indexed by SysUIAnchorType, so the array order must
 * match that enum. The Instantiate and AddToAnchor methods activate the target anchor before
 * parenting to it. Update keeps the panel's clip region at SysCameraClip's size and deactivates
 * empty anchors once a short start-up countdown ends.
 */
using UnityEngine;

namespace DRAROTEC {
	public class SysUIPanel : MonoBehaviour {
		/// <summary>
		/// Countdown set in Start: once Update brings it to 1 all anchors stay active, at 0 or
		/// below only anchors with children do; on mobile Update stops once it is below zero, so it
		/// runs three times there.
		/// </summary>
		int ttl_;

		[SerializeField]
		UIPanel _panel;
		public UIPanel panel {
			get { return _panel; }
		}

		[SerializeField]
		UIAnchor[] _anchors;

		public GameObject Instantiate2d ( SysUIAnchorType anchor, GameObject prefab ) {
			return Instantiate2d ( anchor, prefab, Vector2.zero, Vector2.one );
		}

		public GameObject Instantiate2d ( SysUIAnchorType anchor, GameObject prefab, Vector2 position ) {
			return Instantiate2d ( anchor, prefab, position, Vector2.one );
		}

		public GameObject Instantiate2d ( SysUIAnchorType anchor, GameObject prefab, Vector2 position, Vector2 scale ) {
			var instance = Instantiate ( prefab ) as GameObject;
			_anchors[(int)anchor].gameObject.SetActive ( true );
			instance.transform.parent = _anchors[(int)anchor].transform;
			instance.transform.SetLocalPosition ( position.x, position.y, 0f );
			instance.transform.SetLocalScale ( scale.x, scale.y, 1f );
			return instance;
		}

		public GameObject Instantiate3d ( GameObject prefab, Vector3 posWorld ) {
			return Instantiate3d ( prefab, posWorld, Vector3.zero );
		}

		public GameObject Instantiate3d ( GameObject prefab, Vector3 posWorld, Vector3 posAddUI ) {
			var instance = Instantiate ( prefab ) as GameObject;
			_anchors[ (int)SysUIAnchorType.Sprite3d ].gameObject.SetActive ( true );
			instance.transform.parent = _anchors[ (int)SysUIAnchorType.Sprite3d ].transform;
			SysUIPanelManager.Adjust3d ( instance.transform, posWorld, posAddUI );
			return instance;
		}

		public void SetCamera ( Camera camera ) {
			foreach ( var anchr in _anchors ) {
				anchr.uiCamera = camera;
			}
		}

		public UIAnchor GetAnchor ( SysUIAnchorType anchor ) {
			return _anchors[ (int)anchor ];
		}

		public void AddToAnchor ( SysUIAnchorType anchor, GameObject go ) {
			_anchors[(int)anchor].gameObject.SetActive ( true );
			go.transform.parent = _anchors[(int)anchor].transform;
		}

		void Start () {
			ttl_ = 2;
		}
		
		// Update is called once per frame
		void Update () {
			if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) {
				if ( ttl_ < 0 ) {
					return;
				}
			}
			--ttl_;

			_panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
			// Reapplied on each run, so the region follows SysCameraClip's width and height for as
			// long as Update keeps running.
			_panel.baseClipRegion = new Vector4 ( 0f, 0f, SysCameraClip.Width, SysCameraClip.Height );

			foreach ( var anchor in _anchors ) {
				anchor.gameObject.SetActive ( anchor.transform.childCount > 0 || ttl_ > 0 );
			}
		}
	}
}
