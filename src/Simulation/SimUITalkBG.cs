/*
 * Fades a black touch-blocking background behind the talk balloon. updateBG_ runs on Start and on
 * every frame, and moves alpha toward shown or hidden according to isEnable. It then sets the
 * sprite color, and makes the button active when enabled and displayed while any alpha remains.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimUITalkBG : MonoBehaviour {

  private bool  isEnable_   = true;
  private bool  isInvisible_;
  private float bgAlpha_;
  private const float  BgFadeTime = 0.3f;

  [SerializeField] private SimUIButton  _buttonBG;
  [SerializeField] private UISprite     _spriteBG;
  
  public bool isEnable {
    get { return isEnable_; }
    set { isEnable_ = value; }
  }
  public bool isInvisible {
    get { return isInvisible_; }
    set { isInvisible_ = value; }
  }

  public SimUIButton buttonBG { get { return _buttonBG; } }

  private void Update() {
    updateBG_();
  }

  private void Start() {
    updateBG_();
  }

  private void updateBG_() {
    if (isInvisible_) {
      // In invisible mode the alpha snaps to 1/255 when enabled. That is nearly transparent but
      // still above zero, so the button stays displayed and catches taps.
      bgAlpha_ = isEnable_ ? (1.0f / 255.0f) : 0;
    }
    else {
      // Alpha moves at 1/0.3 per second and is capped at 150/255. A full fade-in from 0 therefore
      // takes about 0.588 × 0.3 ≈ 0.18 s rather than 0.3 s.
      bgAlpha_ = Mathf.Clamp(bgAlpha_ + Time.unscaledDeltaTime / BgFadeTime * (isEnable_ ? 1.0f : -1.0f), 0.0f, 150.0f / 255.0f);
    }
    _spriteBG.color = new Color(0.0f, 0.0f, 0.0f, bgAlpha_);
    _buttonBG.isEnable = isEnable_;
    _buttonBG.isDisplay = bgAlpha_ > 0;
  }

}

} // namespace Simulation
