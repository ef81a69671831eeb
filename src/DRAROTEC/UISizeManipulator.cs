/*
 * Drives an NGUI widget's integer width and height from serialized floats, in edit mode too; Start
 * and OnValidate force both writes, while Update writes only values that changed.
 */
using UnityEngine;

namespace DRAROTEC {
	[AddComponentMenu ( "NGUI/Support/Widget Size Manipulator" )]
	[ExecuteInEditMode]
	public class UISizeManipulator : MonoBehaviour {
		float prevWidth_;
		float prevHeight_;
		[SerializeField]
		UIWidget _widget;

		public UIWidget widget {
			get { return _widget; }
			set { _widget = value; }
		}

		// Use this for initialization
		void Start () {
			updateCore_ ( true );
		}

		// Update is called once per frame
		void Update () {
			updateCore_ ();
		}

		void OnValidate () {
			updateCore_ ( true );
		}

		void updateCore_ ( bool force = false ) {
			if ( _widget == null ) {
				return;
			}

			if ( force || prevWidth_ != _width ) {
				// Adding 0.5 before truncating rounds halves up for non-negative sizes, e.g. 99.5
				// becomes 100.
				_widget.width = ( int )( _width + 0.5f );
				prevWidth_ = _width;
			}

			if ( force || prevHeight_ != _height ) {
				_widget.height = ( int )( _height + 0.5f );
				prevHeight_ = _height;
			}
		}

		[SerializeField]
		float _width;
		[SerializeField]
		float _height;

	}
}
