/*
 * Holds a rank sprite and a rank label assigned in the inspector; Setup deactivates the game
 * objects of both.
 */
using UnityEngine;

namespace Simulation {
    public class SimUIHunterRank : MonoBehaviour {
        public void Setup(int rank) {
            _spriteRank.gameObject.SetActive(false);
            _labelRank.gameObject.SetActive(false);
        }
	
        //////////////////////////////////////////////////////////////////////////////////////
        // inspector field

        [SerializeField]
        UISprite _spriteRank;

        [SerializeField]
        UILabel _labelRank;
    }

}
