/*
 * Exposes the percentage label and progress bar assigned in the Inspector so the loading sequence
 * can update them.
 */
using UnityEngine;

namespace Simulation
{
  public class SimUILoadingProgress : MonoBehaviour
  {
    [SerializeField] private UILabel        _labelPercent;
    [SerializeField] private UIProgressBar  _progress;
    public UILabel        labelPercent  { get { return _labelPercent; } }
    public UIProgressBar  progress      { get { return _progress; } }
  }
}
