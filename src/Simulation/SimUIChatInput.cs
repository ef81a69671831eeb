/*
 * Holds the chat text label and send button; chatValue reads the label's current text and Setup
 * empties it.
 */
using UnityEngine;

namespace Simulation
{
    public class SimUIChatInput : MonoBehaviour
    {
        [SerializeField] private UILabel mChatLabel;

        public string chatValue { get { return mChatLabel.text; } }

        [SerializeField] private SimUIButton mSendButton;

        public SimUIButton sendButton { get { return mSendButton; } }  

        public void Setup()
        {
            mChatLabel.text = string.Empty;
        }
    }
}
