/*
 * Holds the guild camp map: a pinch view plus one root object for each facility icon, which the
 * background view uses as parents. Setup sizes the pinch view's touch and view areas to the camera
 * clip and places it so the banner area at the top is left out of touch input.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimUIGuildCamp : MonoBehaviour
	{
		/// <summary>
		/// Height of the strip kept out of the touch area.
		/// </summary>
		const float bannerHeight = 176.0f;
		
		[SerializeField]
		private SimUIPinchView mPinchView;

		[SerializeField]
		private GameObject mGoEventRoot;
		
		[SerializeField]
		private GameObject mGoQuestRoot;
		
		[SerializeField]
		private GameObject mGoLodgeRoot;

		[SerializeField]
		private GameObject mGoHallRoot;
		
		[SerializeField]
		private GameObject mGoOfficeRoot;

		[SerializeField]
		private GameObject mGoShopRoot;

		public SimUIPinchView pinchView { get {return mPinchView;} }
		
		public GameObject eventRoot { get { return mGoEventRoot; } }
		public GameObject questRoot { get { return mGoQuestRoot; } }
		public GameObject lodgeRoot { get { return mGoLodgeRoot; } }
		public GameObject hallRoot { get { return mGoHallRoot; } }
		public GameObject officeRoot { get { return mGoOfficeRoot; } }
		public GameObject shopRoot { get { return mGoShopRoot; } }

		public void Setup()
		{	
			// The touch area starts at -Height and is bannerHeight shorter than the view: with a
			// clip height of 960 it spans 784 units, while the view area spans all 960.
			mPinchView.touchRect = new Rect(0.0f,
			                                   -SysCameraClip.Height,
			                                   SysCameraClip.Width,
			                                   SysCameraClip.Height - bannerHeight
			                                   );
			mPinchView.viewRect = new Rect(0.0f,
			                                   -SysCameraClip.Height,
			                                   SysCameraClip.Width,
			                                   SysCameraClip.Height
			                                   );
			
			// Moves the pinch view by the scroll rect height minus the clip height along y.
			mPinchView.transform.localPosition =
				new Vector3( 0.0f, mPinchView.scrollRect.height - SysCameraClip.Height, 0.0f );
		}
	}
}
