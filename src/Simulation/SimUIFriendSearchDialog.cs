/*
 * Exposes a player-id input field and two dialog buttons assigned in the inspector. On Start, it
 * fills a message label's arguments with the player's friend code.
 */
using UnityEngine;

namespace Simulation {
    public class SimUIFriendSearchDialog : MonoBehaviour {
        [SerializeField]
        private UIInput _inputPlayerId;
        public string playerId {
            get { return _inputPlayerId.value; }
        }

        [SerializeField]
        private SimUIDialogButton _button;
        public SimUIDialogButton button {
            get { return _button; }
        }
        [SerializeField]
        private SimUIDialogButton _buttonIDCopy;
        public SimUIDialogButton buttonIDCopy {
            get { return _buttonIDCopy; }
        }

        [SerializeField]
        private DRAROTEC.SysUILabelSetter _setterMsg2;

        /// <summary>
        /// Unity calls Start once, so a later change to the friend code is not reflected in the
        /// label.
        /// </summary>
        private void Start() {
            _setterMsg2.SetArgs(SimParamManager.jsonPlayerData.friendcode);
        }
    }
}
