/*
 * Keeps a reference-counted cache of materials keyed by file name, loading each one asynchronously
 * while it is in use and unloading it once it has gone unused for a short grace period. Callers
 * pair Retain and Release, and may pair SleepMaterial and AwakeMaterial to switch a
 * still-referenced entry off and on again. Each manager Update advances every entry's load or
 * expiry and drops entries that have just expired with no references. resources_ exists only
 * between OnSingletonAwake and OnSingletonDestroy, so the public methods depend on that window.
 */
namespace DRAROTEC
{
    using System.Collections.Generic;
    using UnityEngine;

    public class SysMaterialResourceManager : SysSingletonBase<SysMaterialResourceManager>
    {
        /// <summary>
        /// Per-file state. The material is wanted only while refCount_ is greater than numSleep_,
        /// and ttl_ counts down the idle ticks before it is unloaded.
        /// </summary>
        class ResourceInfo
        {
            /// <summary>
            /// Number of Update ticks a disabled entry waits before unloading. Retain and Awake
            /// reset the countdown to this value.
            /// </summary>
            private const int TTL = 2;
            public string fileName_ = string.Empty;
            public int ttl_;
            public int refCount_;
            /// <summary>
            /// Counts outstanding Sleep calls. It is compared against refCount_ instead of being
            /// subtracted from it.
            /// </summary>
            public int numSleep_;
            public SysResourceRequest request_;
            public Material material_;
            public bool isError_;

            public ResourceInfo(string fileName)
            {
                fileName_ = fileName;
                // Creating the entry counts as the first reference, so a new entry starts with
                // refCount_ 1 and ttl_ 2.
                Retain();
            }

            public void Retain()
            {
                ttl_ = TTL;
                refCount_++;
            }

            public void Release()
            {
                refCount_--;
            }

            public void Sleep()
            {
                numSleep_++;
            }

            public void Awake()
            {
                ttl_ = TTL;
                // Awake must balance an earlier Sleep. An unmatched Awake is logged and the count
                // is clamped at zero.
                numSleep_--;
                if (numSleep_ < 0)
                {
                    SysDebug.Log("Too Many Awake!");
                    numSleep_ = 0;
                }
            }

            /// <summary>
            /// While the material is wanted, keep driving the load. Otherwise count down and unload
            /// on the tick ttl_ reaches exactly zero. For example, Retain then Release gives
            /// refCount_ 0, and the next two ticks take ttl_ from 2 to 1 to 0, which unloads the
            /// material.
            /// </summary>
            public void Update()
            {
                if (!isMaterialDisable())
                {
                    LoadProcess();
                }
                else
                {
                    ttl_--;
                    if (ttl_ == 0)
                    {
                        UnloadProcess();
                    }
                }
            }

            public bool isMaterialDisable()
            {
                // Disabled when every reference is asleep or none remain. For example, refCount_ 2
                // with numSleep_ 2 is disabled even though it is still referenced.
                return refCount_ <= numSleep_;
            }
            
            public void LoadProcess()
            {
                if (material_ != null)
                {
                    return;
                }
                // Starts a request only when none is pending, so repeated ticks poll the same
                // request. UnloadProcess clears request_, so a later re-enable issues a fresh
                // load.
                if (material_ == null && request_ == null)
                {
                    request_ = SysResourceLoader.LoadAsync(fileName_);
                }
        
                if (request_ != null)
                {
                    // isError_ makes the failure log fire once. request_ stays set, so LoadAsync
                    // is not called again for this entry.
                    if (request_.isError && !isError_)
                    {
                        SysDebug.LogError(string.Format("[Texture]{0} load Fail" ,fileName_));
                        isError_ = true;
                    }
                    else if (request_.isDone)
                    {
                        // On completion the request is dropped. A non-Material asset leaves
                        // material_ null, and the next tick starts a new request.
                        material_ = request_.asset as Material;
                        request_ = null;
                    }
                }
            }

            /// <summary>
            /// Unloads the main texture before the material itself, while the texture can still be
            /// reached through it. Both are released back to Resources.
            /// </summary>
            public void UnloadProcess()
            {
                if (material_ != null)
                {
                    if (material_.mainTexture != null)
                    {
                        UnityEngine.Resources.UnloadAsset(material_.mainTexture);
                    }
                    UnityEngine.Resources.UnloadAsset(material_);
                    material_ = null;
                }
                
                request_ = null;
            }

            /// <summary>
            /// Busy means wanted, not failed and not yet loaded. Disabled or errored entries never
            /// hold the manager busy.
            /// </summary>
            public bool isBusy()
            {
                if (isMaterialDisable())
                {
                    return false;
                }
                if (isError())
                {
                    return false;
                }
                if (!isDone())
                {
                    return true;
                }
                return false;
            }

            public bool isDone()
            {
                return !isMaterialDisable() && material_ != null;
            }

            public bool isError()
            {
                return isError_;
            }
        }

        Dictionary<string, ResourceInfo> resources_;

        public SysMaterialResourceManager()
        {

        }

        /// <summary>
        /// A repeat Retain bumps the count and restarts the countdown. A first Retain creates the
        /// entry and starts its load on the next Update.
        /// </summary>
        public void Retain(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                info.Retain();
            }
            else
            {
                info = new ResourceInfo(fileName);
                resources_.Add(fileName, info);
            }
        }

        public void Release(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                info.Release();
            }
        }
        
        /// <summary>
        /// True while any wanted entry is still loading. This can be polled to wait for the whole
        /// cache to settle.
        /// </summary>
        public bool isManagerBusy()
        {
            foreach (var resource in resources_)
            {
                if (resource.Value.isBusy())
                {
                    return true;
                }
            }
            return false;
        } 
        
        public bool isDone(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                return info.isDone();
            }
            else
            {
                return false;
            }
        }

        public bool isError(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                return info.isError();
            }
            else
            {
                return false;
            }
        }

        public bool TryGetMaterial(string fileName, out Material material)
        {
            material = null;
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                // A disabled entry reports no material even if material_ is still held during its
                // countdown.
                if (info.isMaterialDisable())
                {
                    return false;
                }
                material = info.material_;
                return info.material_ != null;
            }
            else
            {
                return false;
            }
        }

        public void SleepMaterial(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                info.Sleep();
            }
        }

        public void AwakeMaterial(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            ResourceInfo info;
            if (resources_.TryGetValue(fileName, out info))
            {
                info.Awake();
            }
        }


        protected override void OnSingletonAwake()
        {
            // Every public method dereferences resources_, so none may be called before this runs.
            resources_ = new Dictionary<string, ResourceInfo>();
        }

        protected override void OnSingletonDestroy()
        {
            // Unloads every material before dropping the dictionary, so destruction leaves no
            // loaded assets behind.
            foreach (var resource in resources_)
            {
                resource.Value.UnloadProcess();
            }
            resources_.Clear();
            resources_ = null;
        }

        private void Update()
        {
            // Removal keys are gathered and deleted after the loop, because removing from a
            // Dictionary during foreach throws InvalidOperationException.
            var removeKeys = new List<string>();
            foreach (var resource in resources_)
            {
                resource.Value.Update();
                // An entry is dropped only on the tick it reaches ttl_ 0 with no references, which
                // is the same tick UnloadProcess ran.
                if (resource.Value.refCount_ == 0)
                {
                    if (resource.Value.ttl_ == 0)
                    {
                        removeKeys.Add(resource.Key);
                    }
                }
            }
            foreach (var key in removeKeys)
            {
                resources_.Remove(key);
            }
            removeKeys.Clear();
            removeKeys = null;
        }

		private Vector2 scrollPosition = new Vector2(0, 0);
        public void debugInspectorGUI()
        {
            if (resources_ == null)
            {
                return;
            }
			int resourceNum = 0;
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			GUILayout.BeginVertical();
			resourceNum = 0;
            foreach (var resource in resources_)
            {
				// "* " marks an entry whose material is loaded and ". " one that is not. Each
				// entry takes two labels, the counts and then the file name.
				GUILayout.Label((resource.Value.material_ != null ? "* " : ". ")+ resourceNum.ToString() + ":ref " + resource.Value.refCount_ + ", sleep " + resource.Value.numSleep_);
				resourceNum++;
				GUILayout.Label(resource.Value.fileName_);
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			
			GUILayout.Space(10);
			GUILayout.Label("Resource Num : " + resourceNum);
			GUILayout.EndScrollView();
        }
    }
}
