/*
 * Shows the speech balloon. The frame, accent, thinking and beak objects are switched by balloon
 * type, and labels hold the message and speaker. ChangeBalloon plays the frame clip forward to
 * show a balloon and in reverse for None. isAnimating lets callers wait for that clip to finish
 * before writing text.
 */
using System;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
public class SimUITalkBalloon : MonoBehaviour {

  private SimTalkBalloonType balloonType_;
  private bool isCursorDisplay_;

  [SerializeField] private GameObject  _goNormal;
  [SerializeField] private GameObject  _goAccent;
  [SerializeField] private GameObject  _goThinking;
  [SerializeField] private GameObject  _goBeak;
  [SerializeField] private Animation  _anime;
  [SerializeField] private UILabel    _labelMessage;
  [SerializeField] private UILabel    _labelSpeaker;
  [SerializeField] private SimUIButton _buttonSkip;
  [SerializeField] private Transform  _trsPuppet;
  [SerializeField] private GameObject _goCursor;

  private ActiveAnimation activeAnimation_;

  /// <summary>
  /// The setter redraws only the frame pieces and plays no animation, unlike ChangeBalloon.
  /// </summary>
  public SimTalkBalloonType balloonType {
    get { return balloonType_; }
    set {
      if (balloonType_ != value) {
        balloonType_ = value;
        updateBalloon_();
      }
    }
  }

  public string message {
    get { return _labelMessage.text; }
    set { _labelMessage.text = value; }
  }
  public string speaker {
    get { return _labelSpeaker.text; }
    set { _labelSpeaker.text = value; }
  }

  public Transform trsPuppet { get { return _trsPuppet; } }
  public SimUIButton buttonSkip { get { return _buttonSkip; } }

  public bool isCursorDisplay {
    get { return isCursorDisplay_; }
    set {
      isCursorDisplay_ = value;
      updateBalloon_();
    }
  }

  public void ChangeBalloon(SimTalkBalloonType balloonType) {
    // Repeating the current type does nothing, so no clip replays.
    if (balloonType_ == balloonType) return;
    balloonType_ = balloonType;
    switch (balloonType) {
    // balloonType_ is already None at this point, so the reverse playback picks the regular frame
    // clip.
    case SimTalkBalloonType.None:
      activeAnimation_ = ActiveAnimation.Play(_anime, balloonType_ != SimTalkBalloonType.Accent? "speaker_balloon_frame_in" : "speaker_balloon_frame_in_accent", AnimationOrTween.Direction.Reverse);
      break;
    default:
      updateBalloon_();
      activeAnimation_ = ActiveAnimation.Play(_anime, balloonType_ != SimTalkBalloonType.Accent? "speaker_balloon_frame_in" : "speaker_balloon_frame_in_accent", AnimationOrTween.Direction.Forward);
      break;
    }
  }
  
  /// <summary>
  /// Reports false before any clip has been started.
  /// </summary>
  public bool isAnimating {
    get { return activeAnimation_ == null? false : activeAnimation_.isPlaying; }
  }

  /// <summary>
  /// Starts with empty labels and a hidden skip button, so no text shows before the first talk
  /// line.
  /// </summary>
  private void Start() {
    message = string.Empty;
    speaker = string.Empty;
    _buttonSkip.isDisplay = false;
    updateBalloon_();
  }

  private void updateBalloon_() {
    // Normal and Monologue share the normal frame, and only Normal shows the beak. None hides
    // every frame.
    _goNormal.SetActive(balloonType_ == SimTalkBalloonType.Normal || balloonType_ == SimTalkBalloonType.Monologue);
    _goAccent.SetActive(balloonType_ == SimTalkBalloonType.Accent);
    _goThinking.SetActive(balloonType_ == SimTalkBalloonType.Thinking);
    _goBeak.SetActive(balloonType_ == SimTalkBalloonType.Normal);
    _goCursor.SetActive(isCursorDisplay_);
  }
}

} // namespace Simulation
