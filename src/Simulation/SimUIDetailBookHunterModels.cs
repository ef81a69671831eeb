/*
 * Turns a model root around its Y axis each frame. It auto-rotates after a short idle time and
 * follows horizontal finger drags while a press on either flip area is held. Start binds both flip
 * areas to the same press handler, and ChangeFlip keeps only one of them active.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
    public class SimUIDetailBookHunterModels : MonoBehaviour
    {
        private float degree_;
        private float rotateDirection_;
        private float stopCounter_;
        private bool isFlip_;
        private int monsterId_;

        [SerializeField] private SimUIHunterModel _hunterModelM;
        [SerializeField] private SimUIHunterModel _hunterModelF;
        [SerializeField] private GameObject _root;
        [SerializeField] private UIEventListener _flip;
        [SerializeField] private Animation _zoomAnimation;
        [SerializeField] private UIEventListener _flipZoom;
        [SerializeField] private Camera _modelCamera;

        [SerializeField] private float _autoRotateSpeed = 15;
        [SerializeField] private float _autoRotateTime = 1;
        [SerializeField] private float _fingerRotateBias = 480;

        public SimUIHunterModel hunterModelM
        {
            get { return _hunterModelM; }
        }

        public SimUIHunterModel hunterModelF
        {
            get { return _hunterModelF; }
        }

        public Animation zoomAnimation
        {
            get { return _zoomAnimation; }
        }

        public Camera modelCamera
        {
            get { return _modelCamera; }
        }

        public int monsterId
        {
            get { return monsterId_; }
            set { monsterId_ = value; }
        }

        public void InitRotation()
        {
            // Start angle is -128 degrees, the auto-rotation direction is a random +1 or -1, and
            // the idle timer restarts.
            degree_ = -128;
            rotateDirection_ = UnityEngine.Random.value > 0.5f ? 1 : -1;
            stopCounter_ = 0;
        }

        public void Start()
        {
            this.InitRotation();

            _flip.onPress += OnPressFlip;
            _flipZoom.onPress += OnPressFlip;
        }

        public void Update()
        {
            // Lifting every finger ends drag mode; OnPressFlip only ever turns it on.
            if (SimTouch.touchCount == 0)
            {
                isFlip_ = false;
            }

            if (!isFlip_)
            {
                stopCounter_ += Time.deltaTime;
                // With the defaults (15 degrees per second after 1 second), the model stands still
                // for one idle second, then turns 15 degrees per second.
                if (stopCounter_ >= _autoRotateTime)
                {
                    degree_ += _autoRotateSpeed * Time.deltaTime * rotateDirection_;
                }
            }
            else
            {
                stopCounter_ = 0;
                // Drag distance is scaled by screen width; a rightward drag of half the clip width
                // with bias 480 subtracts 240 degrees.
                degree_ += (-SimTouch.touchDistance.x / DRAROTEC.SysCameraClip.Width) * _fingerRotateBias;
                // Auto-rotation then continues in the drag's sense: a rightward drag lowers the
                // angle, and the direction becomes -1. A zero drag sets +1.
                rotateDirection_ = SimTouch.touchDistance.x > 0 ? -1 : 1;
            }

            _root.transform.SetLocalEulerAngleY(degree_);
        }

        public void OnPressFlip(GameObject go, bool isPress)
        {
            if (isPress)
            {
                isFlip_ = true;
            }
        }

        public void ChangeFlip(bool isNormal = true)
        {
            _flip.gameObject.SetActive(isNormal);
            // Exactly one of the normal and zoom flip areas is active at a time.
            _flipZoom.gameObject.SetActive(!isNormal);
        }
    }
}
