/*
 * Wraps a serialized CriManaPlayer: Play sets a new file with SetMode.New and starts playback, and
 * Stop and GetStatus pass straight through.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    public class SimUISofdecMovie : MonoBehaviour {
        [SerializeField]
        private CriManaPlayer _manaPlayer;

        public void Play(string filename) {
            _manaPlayer.SetFile(null, filename, CriManaPlayer.SetMode.New);
            _manaPlayer.Play();
        }

        public void Stop() {
            _manaPlayer.Stop();
        }

        public CriManaPlayer.Status GetStatus() {
            return _manaPlayer.GetStatus();
        }
    }
}
