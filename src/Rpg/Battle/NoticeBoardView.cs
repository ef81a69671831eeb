/*
 * Shows queued messages one at a time on a board. EntryMessage enqueues a message. When idle,
 * Update dequeues the next one and starts the DispMessage coroutine. That coroutine sets the
 * label, shows the root, plays the animation, waits until it stops, then hides the root and clears
 * the busy flag so the next message can start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Rpg.Battle
{
    /// <summary>
    /// Provides the Animation fetched in Awake.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class NoticeBoardView : MonoBehaviour
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private UILabel dispMessage;

        private Animation anim;
        private bool isBusy;
        /// <summary>
        /// 10 is only the starting capacity; the queue grows as needed.
        /// </summary>
        private Queue<string> msgQueue = new Queue<string>(10);

        //===============================================================================
        // Unityイベント

        /// <summary>
        /// 初期化
        /// </summary>
        private void Awake()
        {
            anim = GetComponent<Animation>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Start()
        {
            // The board is hidden until the first message.
            root.SetActive(false);
        }

        /// <summary>
        /// 更新
        /// </summary>
        void Update()
        {
            if (!isBusy)
            {
                if (msgQueue.Count > 0)
                {
                    // isBusy is set in the same frame, so no second coroutine starts while this
                    // one runs.
                    StartCoroutine("DispMessage", msgQueue.Dequeue());
                    isBusy = true;
                }
            }
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// メッセージ登録
        /// </summary>
        public void EntryMessage(string message)
        {
            msgQueue.Enqueue(message);
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        private IEnumerator DispMessage(string message)
        {
            dispMessage.text = message;
            root.SetActive(true);
            anim.Rewind();
            anim.Play();
            // Yields once per frame until the clip ends.
            while (anim.isPlaying)
            {
                yield return null;
            }
            root.SetActive(false);
            // The next queued message starts on a later Update, after the root has been hidden.
            isBusy = false;
        }
    }
}
