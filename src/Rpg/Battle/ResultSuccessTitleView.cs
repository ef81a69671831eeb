/*
 * Holds an Animation component for the victory title, assigned in the inspector.
 */
using UnityEngine;

namespace Rpg.Battle
{
    public class ResultSuccessTitleView : MonoBehaviour
    {
        [SerializeField] private Animation anim;
    }
}
