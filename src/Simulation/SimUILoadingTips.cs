/*
 * Holds the title and body labels and the texture loader assigned in the Inspector, which the
 * loading sequence fills with each tip; read-only properties expose them.
 */
using UnityEngine;

namespace Simulation
{
  public class SimUILoadingTips : MonoBehaviour
  {
    [SerializeField] private UILabel _labelTitle;
    [SerializeField] private UILabel _labelTips;
    [SerializeField] private SimUITextureLoader _texLoader;
    [SerializeField] private Animation _anime;

    //---------------------------------------------------------
    // アクセサ

    public UILabel labelTitle { get { return _labelTitle; } }
    public UILabel labelTips  { get { return _labelTips; } }
    public SimUITextureLoader texLoader { get { return _texLoader; } }

    private Animation anime { get { return _anime; } }
  }
}
