/*
 * Shows a default texture on a UITexture and replaces it with a texture loaded asynchronously by
 * file name. Setting filename to a different value shows the default and restarts loading at phase
 * 0. UpdateLoading then starts the request, polls it, applies the loaded texture or falls back to
 * the default, and stays idle in phase 2. Awake registers with SimResourceLoadManager an updator
 * that forwards UpdateLoading to this component, and OnDestroy unregisters it.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// <summary>
    /// Forwards UpdateLoading to the loader and does nothing if the loader was null.
    /// </summary>
    public class SimTextureLoaderUpdator {
        private SimUITextureLoader textureLoader_;

        public SimTextureLoaderUpdator(SimUITextureLoader textureLoader) {
            textureLoader_ = textureLoader;
        }

        public void UpdateLoading() {
            if (textureLoader_ != null) {
                textureLoader_.UpdateLoading();
            }
        }
    }

    public class SimUITextureLoader : MonoBehaviour {
        [SerializeField]
        private UITexture _texture;
        public UITexture texture {
            // Falls back to the UITexture on the same GameObject when none is assigned, and caches
            // it.
            get { return _texture ?? (_texture = GetComponent<UITexture>()); }
        }

        [SerializeField]
        private string _filename;
        public string filename {
            get {
                return _filename;
            }
            set {
                // Assigning the current name does not restart loading.
                if (_filename != value) {
                    _filename = value;
                    updateTexture_();
                }
            }
        }

        [SerializeField]
        private Texture2D _defaultTexture;

        private int phase_;
        private SysResourceRequest request_;

        public bool isBusy {
            // True from the start of a request until its result is applied in phase 1.
            get { return request_ != null; }
        }

        private SimTextureLoaderUpdator updator_;

        private void updateTexture_() {
            texture.mainTexture = _defaultTexture;
            phase_ = 0;
            UpdateLoading();
        }

        public void UpdateLoading() {
            switch (phase_) {
            case 0:
                // With a null or empty name, phase stays 0 and the default texture remains.
                if (string.IsNullOrEmpty(_filename)) {
                    break;
                }
                
                request_ = SysResourceLoader.LoadAsync(_filename);
                ++phase_;
                break;
            case 1:
                if (request_.isBusy) {
                    // Loading
                    break;
                }
                
                // A request that is no longer busy but not done counts as failed and shows the
                // default texture.
                if (request_.isDone) {
                    texture.mainTexture = request_.asset as Texture;
                } else {
                    texture.mainTexture = _defaultTexture;
                }

                request_ = null;
                ++phase_;
                break;
            case 2:
                // wait
                break;
            }
        }

        private void Awake() {
            if (updator_ == null) {
                updator_ = new SimTextureLoaderUpdator(this);
                SimResourceLoadManager.RegistTextureLoader(updator_);
            }
        }

        private void OnDestroy() {
            if (updator_ != null) {
                SimResourceLoadManager.UnRegistTextureLoader(updator_);
                updator_ = null;
            }
        }
    }
}
