/*
 * Keeps this transform's local scale at SysCameraClip.VerticalScale, applied first from Start and
 * afterwards only when the value changes.
 */
using UnityEngine;


namespace DRAROTEC {
	public class SysUIAnchorScale : MonoBehaviour {
		float scale_;
		Transform cachedTransform_;

		void Awake () {
			cachedTransform_ = transform;
		}

		void Start () {
			Update ();
		}
		
		void Update () {
			var scale = SysCameraClip.VerticalScale;
			if ( scale_ != scale ) {
				cachedTransform_.SetLocalScale ( scale );
				scale_ = scale;
			}
		}
	}
}
