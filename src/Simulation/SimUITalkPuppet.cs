/*
 * Holds the talking character model. Setup instantiates a prefab under the root on the Dialog
 * layer and sets outline widths. It keeps the prefab's Animation so that ChangeMotion can
 * cross-fade between named clips. The isDisplay setter turns the model on or off immediately, and
 * hiding it forgets the current motion.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimUITalkPuppet : MonoBehaviour {

  private bool isDisplay_;
  private string motion_;
  private Animation animation_;
  private GameObject goPuppet_;

  [SerializeField] private GameObject   _root;
  [SerializeField] private float  _crossfadeTime = 0.30f;
  [SerializeField] private float  _outlineWidth = 0.0002f;

  public bool isDisplay {
    get { return isDisplay_; }
    set {
      isDisplay_ = value;
      updateDisplay_();
    }
  }

  public void ChangeMotion(string motion) {
    // The same motion name twice in a row does not restart the clip.
    if (motion_ == motion) return;
    motion_ = motion;
    ActiveAnimation.CrossFade(animation_, motion_, _crossfadeTime, AnimationOrTween.Direction.Forward);
  }

  public void Setup(GameObject prefab) {
    // Any previous model is destroyed first, so only one instance lives under the root.
    if (goPuppet_ != null) {
      Destroy(goPuppet_);
    }
    goPuppet_ = prefab.InstantiateAsChild(_root.transform);
    goPuppet_.SetLayerRecursively(LayerMask.NameToLayer("Dialog"), false);
    animation_ = goPuppet_.GetComponent<Animation>();

    var skinRends = goPuppet_.GetComponentsInChildren<SkinnedMeshRenderer>(true);
    // Materials whose names start with the eye prefix get no outline, and all others get the
    // serialized width. Reading rend.material gives each renderer its own material instance.
    foreach (var rend in skinRends) {
      if(rend.material.name.StartsWith("tex_potato_navi_eye")){
        rend.material.SetFloat("_OutlineWidth", 0);
      }else{
        rend.material.SetFloat("_OutlineWidth", _outlineWidth);
      }
    }
    
    updateDisplay_();
  }

  private void Start() {
    // Reapplies a visibility value set before Start. It has no effect until Setup has created a
    // model.
    isDisplay = isDisplay_;
  }

  private void updateDisplay_() {
    if (goPuppet_ == null) return;
    goPuppet_.SetActive(isDisplay_);
    // Clearing motion_ when the model is hidden makes the next ChangeMotion play even if it names
    // the previous motion.
    if (!isDisplay_) {
      motion_ = string.Empty;
    }
  }

}

} // namespace Simulation
