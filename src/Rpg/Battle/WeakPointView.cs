/*
 * Shows a weak point through two assigned child objects, a main root and a chance root. IsShow and
 * IsShowChance read and set their active state, and each reads false and ignores writes while its
 * object is unassigned.
 */
using UnityEngine;

namespace Rpg.Battle
{
    public class WeakPointView : MonoBehaviour
    {
        public Transform CachedTrans { get; private set; }

        public bool IsShow
        {
            get { return root != null && root.activeSelf; }
            set
            {
                if (root != null)
                {
                    root.SetActive(value);
                }
            }
        }
        public bool IsShowChance
        {
            get { return chanceRoot != null && chanceRoot.activeSelf; }
            set
            {
                if (chanceRoot != null)
                {
                    chanceRoot.SetActive(value);
                }
            }
        }
        [SerializeField] private GameObject root;
        [SerializeField] private GameObject chanceRoot;

        private void Awake()
        {
            // CachedTrans stays null until Awake has run.
            CachedTrans = transform;
        }
    }
}
