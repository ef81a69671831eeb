/*
 * Holds the serialized references for a page indicator, its label and its previous and next
 * buttons, and exposes them as read-write properties with no behaviour of its own.
 */
using UnityEngine;
namespace Simulation
{
public class SimUICompePage : MonoBehaviour
{
    [SerializeField]
    private UILabel _pageLabel;
    [SerializeField]
    private SimUIButton _preButton;
    [SerializeField]
    private SimUIButton _nextButton;

    public UILabel pageLabel { get { return _pageLabel; } set { _pageLabel = value; } }
    public SimUIButton preButton { get { return _preButton; } set { _preButton = value; } }
    public SimUIButton nextButton { get { return _nextButton; } set { _nextButton = value; } }
}
}
