/*
 * A face cell holding its hunter models and the faceId assigned by SimUIFaceChange.Setup.
 */
using UnityEngine;

namespace Simulation {
	public class SimUIFaceHunterModel : MonoBehaviour {

		[SerializeField]		private SimUIHunterModel[] _hunterModels = null;
		public SimUIHunterModel[] hunterModels { get { return _hunterModels; } }

		private int faceId_;
		public int faceId { get { return faceId_; } set {faceId_ = value;} }


	}
}
