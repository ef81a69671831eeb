/*
 * Shows the current world's title with buttons that lead to the nearest lower and nearest higher
 * world ids in the base data.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimUIQuestMapNameSelect : MonoBehaviour
    {
        /// <summary>
        /// 左の子要素。
        /// </summary>
        public SimUIButton buttonLeft
        {
            get
            {
                return _buttonLeft;
            }
        }

        /// <summary>
        /// 右の子要素。
        /// </summary>
        public SimUIButton buttonRight
        {
            get
            {
                return _buttonRight;
            }
        }

        /// <summary>
        /// 左のワールドのID。
        /// </summary>
        public int leftWorldId
        {
            get
            {
                return leftWorldId_;
            }
        }

        /// <summary>
        /// 右のワールドのID。
        /// </summary>
        public int rightWorldId
        {
            get
            {
                return rightWorldId_;
            }
        }

        /// <summary>
        /// 表示するタイトル。
        /// </summary>
        public string title
        {
            get
            {
                return _labelTitle.text;
            }
            set
            {
                _labelTitle.text = value;
            }
        }

        /// <summary>
        /// 表示・非表示切り替え。
        /// </summary>
        public bool isDisplay
        {
            get
            {
                return isDisplay_;
            }
            set
            {
                isDisplay_ = value;
                _goRoot.SetActive(isDisplay_);
            }
        }

        /// <summary>
        /// 左右のボタンに表示するワールドIDを決定する
        /// </summary>
        /// <param name="worldId"></param>
        public void Setup(int worldId)
        {
            // -1 and 999999 are starting values that any real neighbour replaces. They remain when
            // no world exists on that side, and that side's button stays hidden.
            leftWorldId_ = -1;
            rightWorldId_ = 999999;
            buttonLeft.isDisplay = false;
            buttonRight.isDisplay = false;
            // The title stays as the quest_error text unless a world with exactly this id exists.
            title = SysTextData.GetText("quest_error");
            // One pass keeps the largest id below worldId and the smallest above it, whatever
            // order the list is in. With worlds 1, 2 and 4 and worldId 2, left is 1, right is 4
            // and the title is world 2's.
            foreach (var world in SimParamManager.jsonGameBaseData.worldBase)
            {
                if (world.worldId < worldId)
                {
                    buttonLeft.isDisplay = true;
                    if (world.worldId > leftWorldId_)
                    {
                        leftWorldId_ = world.worldId;
                    }
                }
                else if (world.worldId > worldId)
                {
                    buttonRight.isDisplay = true;
                    if (world.worldId < rightWorldId_)
                    {
                        rightWorldId_ = world.worldId;
                    }
                }
                else
                {
                    title = world.title;
                }
            }
        }
        [SerializeField]
        private SimUIButton _buttonLeft;
        [SerializeField]
        private SimUIButton _buttonRight;
        [SerializeField]
        private UILabel _labelTitle;
        [SerializeField]
        private GameObject _goRoot;

        private int leftWorldId_;
        private int rightWorldId_;

        /// <summary>
        /// Starts true; _goRoot itself changes only when the isDisplay setter runs.
        /// </summary>
        private bool isDisplay_ = true;
    }
}
