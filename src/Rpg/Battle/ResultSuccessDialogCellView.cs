/*
 * One hunter's cell in the success result dialog: name, role or player icon, title, 3D model, and
 * five stat bars that count up. SetStatus supplies totals and maxima. Start derives per-frame
 * increments from those totals, so SetStatus must come first. Update then advances each counter
 * every frame, clamps it to its total and fills the bar by count over max.
 */
using System;
using DRAROTEC;
using Simulation;
using UnityEngine;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
    public class ResultSuccessDialogCellView : MonoBehaviour
    {
        /// <summary>
        /// The order matches the activity bars and the statusNum array built in SetStatus. Num (5)
        /// sizes every array.
        /// </summary>
        private enum Status
        {
            Damage,
            Recover,
            Combo,
            Stun,
            Guard,

            Num,
        }

        //-----------------------------------------------------------------------
        // インスペクタ設定
        [SerializeField]
        private UILabel[] playerName;

        [SerializeField]
        private UISprite[] playerIcon;

        /// <summary>
        /// Needs at least five entries, one per Status.
        /// </summary>
        [SerializeField]
        private barNum[] activity;

        /// <summary>
        /// 自機示すアイコンのRootTrans
        /// </summary>
        [SerializeField]
        private Transform indicator;

        [SerializeField]
        private UILabel[] degreeName;

        [SerializeField]
        private UISprite degreeIcon;

        /// <summary>
        /// ポータブル用、ハンターの3Dモデル表示位置トランスフォーム
        /// </summary>
        [SerializeField]
        private Transform hunterTrans;

        [SerializeField]
        private Camera hunterCamera;

        [SerializeField]
        private SimUIHunterModel hunterModel;

        /// <summary>
        /// Applied to the hunter view in SetHunterView.
        /// </summary>
        private float hunterScale = 8;

        /// <summary>
        /// Local position given to the hunter view in SetHunterView.
        /// </summary>
        private Vector3 hunterOffset = new Vector3(75F, -150F, -50F);

        // 値
        private int[] statusMax = new int[(int)Status.Num];
        private int[] statusNum = new int[(int)Status.Num];
        private int[] statusCnt = new int[(int)Status.Num];
        private int[] statusInc = new int[(int)Status.Num];
        /// <summary>
        /// Frames needed, roughly, for each counter to reach its total.
        /// </summary>
        const int incframe = 60;

        [Serializable]
        public class barNum
        {
            public UISprite bar;
            public UILabel number;
        }

        /// <summary>
        /// Used by id in single play; the local player always gets the first entry.
        /// </summary>
        static readonly string[] roleNames =
        {
            "spr_icon_leader",
            "spr_icon_sub1",
            "spr_icon_sub2",
            "spr_icon_support",
        };

        /// <summary>
        /// Used by id in multiplayer, so id must be 0 to 3.
        /// </summary>
        static readonly string[] numberNames =
        {
            "spr_icon_1p",
            "spr_icon_2p",
            "spr_icon_3p",
            "spr_icon_4p",
        };


        /// <summary>
        /// 初期化
        /// </summary>
        void Awake()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        void Start()
        {
            for (int i = 0; i < (int)Status.Num; i++)
            {
                activity[i].bar.fillAmount = 0;
                activity[i].number.text = 0.ToString();
                // The +1 keeps the step at least 1. For example, total 125 gives 125/60+1 = 3 per
                // frame, reaching 125 in 42 frames; totals under 60 step by 1.
                statusInc[i] = statusNum[i] / incframe + 1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        void Update()
        {
            for (int i = 0; i < (int)Status.Num; i++)
            {
                // A zero maximum leaves the bar empty instead of dividing by zero.
                if (statusMax[i] == 0)
                {
                    activity[i].bar.fillAmount = 0;
                }
                else
                {
                    activity[i].bar.fillAmount = (float)statusCnt[i] / (float)statusMax[i];
                }
                activity[i].number.text = statusCnt[i].ToString();
                if (statusCnt[i] < statusNum[i])
                {
                    statusCnt[i] += statusInc[i];
                    // The final step is clamped so the counter stops exactly at the total.
                    if (statusCnt[i] > statusNum[i])
                    {
                        statusCnt[i] = statusNum[i];
                    }
                }
            }
        }

        //===============================================================================
        // メソッド

        /// <summary>
        /// ステータス値を設定する
        /// </summary>
        /// <param name="status">ハンターのステータス</param>
        /// <param name="paramMax">各値の最大値</param>
        public void SetStatus(HunterStatus status, int[] paramMax)
        {
            // Index order must follow Status: damage, recover, combo, stun, guard.
            statusMax = paramMax;
            statusNum = new int[] 
            {
                status.TotalDamage, // ダメージ
                status.TotalRecover, // 回復
                status.TotalCombo, // 連携
                status.TotalStun, // スタン
                status.TotalGuardNum, // ガード
            };

            SysDebug.Log("TotalDamage  :" + status.TotalDamage);
            SysDebug.Log("TotalRecover :" + status.TotalRecover);
            SysDebug.Log("TotalCombo   :" + status.TotalCombo);
            SysDebug.Log("TotalStun    :" + status.TotalStun);
            SysDebug.Log("TotalGuardNum:" + status.TotalGuardNum);
        }

        /// <summary>
        /// Every name label gets the same text.
        /// </summary>
        public void SetName(string name)
        {
            for (int i = 0; i < playerName.Length; i++)
            {
                playerName[i].text = name;
            }
        }

        public void SetIcon(HunterStatus status, int id)
        {
            // The own-player marker shows only for the local hunter.
            indicator.gameObject.SetActive(status.IsMyOwn);

            if (RpgNegotiator.instance.IsMultiPlay)
            {
                SetIconName(numberNames[id]);
            }
            else
            {
                if (status.IsMyOwn)
                {
                    // In single play the local hunter gets the first role icon regardless of id.
                    SetIconName(roleNames[0]);
                }
                else
                {
                    SetIconName(roleNames[id]);
                }
            }

            // カラー変更
            Color[] playerColors = BattleResources.Instance.playerColor;
            Color color = playerColors[id];
            // Only the first icon is tinted with the player color.
            playerIcon[0].color = color;
        }


        public void SetHunterModel(HunterStatus status, int cell)
        {
            var data = status.Profile.hunterData;
            // Each cell gets its own culling layer name, and the camera is set to the model's mask
            // so it renders the layers that model uses.
            hunterModel.SetupResult(data, SimHunterUtil.GetCullingLayerName(cell));

            // カメラのカリングモードを変更
            hunterCamera.cullingMask = hunterModel.layerMask;
        }

        public void SetHunterView(HunterView view)
        {
            Transform parent = hunterTrans;
            Transform trans = view.CachedTrans;
            trans.parent = parent;
            trans.localPosition = hunterOffset;
            // Turned 90 degrees about Y and scaled by hunterScale under hunterTrans.
            trans.localRotation = Quaternion.AngleAxis(90, Vector3.up);
            trans.localScale = Vector3.one * hunterScale;
            // Moves the view and its children to the "Dialog" layer.
            NGUITools.SetChildLayer(trans, LayerMask.NameToLayer("Dialog"));//ResultSuccessDialog
        }

        /// <summary>
        /// 称号を設定
        /// </summary>
        /// <param name="degreeData">称号データ</param>
        public void SetDegree(SimJsonDegreeData degreeData)
        {
            //文字列
            for (int i = 0; i < degreeName.Length; i++)
            {
                // Every title label gets the same name.
                degreeName[i].text = degreeData.name;
            }
            //画像
            degreeIcon.spriteName = SimDegreeUtil.GetSpriteTitle(degreeData);
        }

        /// <summary>
        /// アイコンの種類を変更
        /// </summary>
        private void SetIconName(string name)
        {
            for (int i = 0; i < playerIcon.Length; i++)
            {
                playerIcon[i].spriteName = name;
            }
        }
    }
}
