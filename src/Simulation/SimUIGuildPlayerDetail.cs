/*
 * Holds the guild member detail panel's buttons, labels and zoom controls, all set in the
 * inspector. Setup puts the zoom button in one of two states through its buttonNo and shows the
 * matching icon. OnPressZoom in the player detail window reads that number to choose zoom in or
 * out, then calls Setup with the opposite flag, so each press flips the state.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIGuildPlayerDetail : MonoBehaviour
    {
        [SerializeField] Animation _zoomAnimation;
        [SerializeField] SimUIButton _zoomButton;
        [SerializeField] UISprite _zoomIn;
        [SerializeField] UISprite _zoomOut;

        public Animation zoomAnimation { get { return _zoomAnimation;} }
        public UISprite zoomIn { get { return _zoomIn; } }
        public UISprite zoomOut { get { return _zoomOut; } }

        /// <summary>
        /// Read through detailButton below; zoomButton returns the _zoomButton field, not this one.
        /// </summary>
        [SerializeField] private SimUIButton mDetailButton;
        public SimUIButton zoomButton {
            get
            {
                return _zoomButton;
            }
        }
        
        [SerializeField] private SimUIButton mAppointmentButton;
        [SerializeField] private SimUIButton mDismissalButton;
        [SerializeField] private SimUIButton mTransferButton;
        [SerializeField] private SimUIButton mExpulsionButton;

        public SimUIButton detailButton
        {
            get { return mDetailButton; }
        }
        /// <summary>
        /// Returns mAppointmentButton, which the player detail window hooks to OnClickBtn along
        /// with the other four profile buttons.
        /// </summary>
        public SimUIButton appointmentdButton
        {
            get { return mAppointmentButton; }
        }        
        public SimUIButton dismissalButton
        {
            get { return mDismissalButton; }
        } 
        public SimUIButton transferButton
        {
            get { return mTransferButton; }
        }
        public SimUIButton expulsionButton
        {
            get { return mExpulsionButton; }
        }
        
        /// <summary>
        /// Exposed below as donationPt, eventPt, powerTotal and classType.
        /// </summary>
        [SerializeField] private UILabel mDonationPtLabel;
        [SerializeField] private UILabel mEventPtLabel;
        [SerializeField] private UILabel mPowerTotalLabel;
        [SerializeField] private UILabel mClassType;
        
        
        public UILabel donationPt
        {
            get { return mDonationPtLabel; }
        }
        public UILabel eventPt
        {
            get { return mEventPtLabel; }
        }
        public UILabel powerTotal
        {
            get { return mPowerTotalLabel; }
        }
        public UILabel classType
        {
            get { return mClassType; }
        }

        /// <summary>
        /// isZoom true sets buttonNo 0 and shows the zoom-in sprite; false sets 1 and shows
        /// zoom-out. The default is true, so Setup() with no argument gives the zoom-in state.
        /// </summary>
        public void Setup (bool isZoom = true)
        {
            if (isZoom)
            {
                _zoomButton.buttonNo = 0;

                _zoomIn.gameObject.SetActive (true);
                _zoomOut.gameObject.SetActive (false);
            }
            else
            {
                _zoomButton.buttonNo = 1;

                _zoomIn.gameObject.SetActive (false);
                _zoomOut.gameObject.SetActive (true);
            }
        }
    }
}
