/*
 * Exposes the serialized parts of the hunter-name UI (name input, OK button, stamp animation,
 * hunter model and camera) to SimHunterNameView and SimHunterNameWindow; only the first three can
 * be reassigned.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIHunterName : MonoBehaviour {
		[SerializeField]		private UIInput _nameInput;
		[SerializeField]		private SimUIButton _okButton;
		[SerializeField]		private Animation _stampAnimation;
		[SerializeField]		private SimUIHunterModel _hunterModel;
		[SerializeField]		private UnityEngine.Camera _hunterCamera;

		public UIInput nameInput
		{
			get { return _nameInput; }
			set { _nameInput = value; }
		}

		public SimUIButton okButton
		{
			get { return _okButton; }
			set { _okButton = value; }
		}

		public Animation stampAnimation
		{
			get { return _stampAnimation; }
			set { _stampAnimation = value; }
		}

		public SimUIHunterModel hunterModel { 
			get { return _hunterModel; }
		}

		public UnityEngine.Camera hunterCamera { get { return _hunterCamera; } } 
	}
}
