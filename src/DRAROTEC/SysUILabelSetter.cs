/*
 * Sets the required UILabel's text from SysTextData using the key and arguments, in Awake and then
 * in Update whenever the key setter or SetArgs flags a change.
 */
using UnityEngine;


namespace DRAROTEC {
	[RequireComponent(typeof(UILabel))]
	public class SysUILabelSetter : MonoBehaviour {
		UILabel cachedLabel_;
		bool isModify_ = false;

		[SerializeField]
		string _labelKey;
		public string labelKey {
			get { return _labelKey; }
			set {
				if ( _labelKey != value ) {
					_labelKey = value;
					isModify_ = true;
				}
			}
		}

		[SerializeField]
		string[] _args;
		public void SetArgs ( params string[] args ) {
			_args = args;
			isModify_ = true;
		}

		public UILabel cachedLabel {
			get {
				if ( cachedLabel_ == null ) {
					cachedLabel_ = GetComponent<UILabel>();
				}
				return cachedLabel_;
			}
		}

		// Use this for initialization
		void Awake () {
			updateLabel_();
		}
		
		// Update is called once per frame
		void Update () {
			if ( isModify_ ) {
				updateLabel_();
				isModify_ = false;
			}
		}

		void updateLabel_() {
			// If text data is not ready, nothing is written, and Update still clears the flag, so
			// the label waits for the next key or argument change.
			if ( !SysTextData.isSetup ) {
				return;
			}

			cachedLabel.text = SysTextData.GetText ( _labelKey, _args );
		}

	}
}
