/*
 * Monster model view, extending BattlerView. Awake locates the effect bone and, when not set in
 * the inspector, loads and instantiates three companion UI objects: sub view, info view and
 * weak-point marker. OnDestroy destroys them. The public setters and display methods forward to
 * these views and skip any that are missing. LateUpdate keeps the sub view and the visible
 * weak-point marker on the model each frame. SetupWeakNode must run before ShowWeakPoint, which
 * takes a 1-based node id.
 */
using UnityEngine;
using DRAROTEC;
using System;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
    public class MonsterView : BattlerView
    {
        /// <summary>
        /// The member count (3) sets how many weak nodes SetupWeakNode prepares.
        /// </summary>
        public enum WeakNodeId
        {
            WeakNode01,
            WeakNode02,
            WeakNode03,
        }

        /// <summary>
        /// Loaded in Awake when left unassigned.
        /// </summary>
        [SerializeField]
        private MonsterSubView subView;

        /// <summary>
        /// Loaded in Awake when left unassigned.
        /// </summary>
        [SerializeField]
        private MonsterInfoView infoView;

        /// <summary>
        /// Loaded in Awake when unassigned; stays null if the prefab has no WeakPointView.
        /// </summary>
        [SerializeField]
        private WeakPointView weakPtView;

        /// <summary>
        /// Null until SetupWeakNode runs, and ShowWeakPoint does nothing while it is null.
        /// </summary>
        private Transform[] weakNodes;
        /// <summary>
        /// The bone the marker follows; cleared by HideWeakPoint.
        /// </summary>
        private Transform nowWeakNode;
        private bool bFlash;

        /// <summary>
        /// Write-only; forwards to the info view.
        /// </summary>
        public string Name
        {
            set
            {
                if (infoView != null)
                {
                    infoView.Name = value;
                }
            }
        }

        /// <summary>
        /// Write-only; forwards to the sub view.
        /// </summary>
        public string StatusUp
        {
            set
            {
                if (subView != null)
                {
                    subView.StatusUp = value;
                }
            }
        }

        /// <summary>
        /// Write-only; forwards to the sub view.
        /// </summary>
        public string StatusDown
        {
            set
            {
                if (subView != null)
                {
                    subView.StatusDown = value;
                }
            }
        }

        /// <summary>
        /// データ破棄
        /// </summary>
        private void OnDestroy()
        {
            // subView
            if (subView != null)
            {
                // The companion objects are destroyed together with this monster view, whether
                // created in Awake or assigned in the inspector.
                Destroy(subView.gameObject);
                subView = null;
            }

            // infoView
            if (infoView != null)
            {
                Destroy(infoView.gameObject);
                infoView = null;
            }

            // weakPtView
            if (weakPtView != null)
            {
                Destroy(weakPtView.gameObject);
                weakPtView = null;
            }
        }

        /// <summary>
        /// 各ビューで使われるポジションの割り当て
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // エフェクトの基準となるノードを取得
            EffectRoot = CachedTrans.FindRecursive("j_koshi", false);
            // When the bone is not found, effects use the monster's own transform.
            if (EffectRoot == null)
            {
                EffectRoot = CachedTrans;
            }

            // サブビューを生成する
            if (subView == null)
            {
                var path = BattleResources.FieldModelPath("MonsterSub");
                var req = SysResourceLoader.Load(path, SysResourceLoadType.Async);
                // Created on the main UI panel at the monster's current position.
                var go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                subView = go.GetComponent<MonsterSubView>();
            }

            // 情報ビューを生成する
            if (infoView == null)
            {
                var path = BattleResources.FieldModelPath("MonsterInfo");
                var req = SysResourceLoader.Load(path, SysResourceLoadType.Async);
                var go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                infoView = go.GetComponent<MonsterInfoView>();
            }

            // ウィークポイントビューを生成
            if (weakPtView == null)
            {
                var path = BattleResources.UIModelPath("WeakPointTarget");
                var req = SysResourceLoader.Load(path, SysResourceLoadType.Async);
                var go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                weakPtView = go.GetComponent<WeakPointView>();
                if (weakPtView != null)
                {
                    // The marker starts with both the normal and chance displays off.
                    weakPtView.IsShow = false;
                    weakPtView.IsShowChance = false;
                }
                else
                {
                    // A prefab without the component is discarded, leaving weakPtView null so the
                    // weak-point methods do nothing.
                    Destroy(go);
                }
            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        private void LateUpdate()
        {
            if (subView != null)
            {
                // Only the sub view is moved here to follow the monster; the info view is not.
                SysUIPanelManager.Adjust3d(subView.transform, CachedTrans.position);
            }

            if (nowWeakNode != null && weakPtView != null)
            {
                // The marker is repositioned only while one of its two displays is on.
                if (weakPtView.IsShow || weakPtView.IsShowChance)
                {
                    SysUIPanelManager.Adjust3d(weakPtView.CachedTrans, nowWeakNode.position);
                }
            }
        }


        /// <summary>
        /// 表示設定
        /// </summary>
        public override void Show(bool tf)
        {
            // The sub and info views follow this view's visibility. The weak-point marker is left
            // as it is.
            base.Show(tf);
            if (subView != null)
            {
                subView.gameObject.SetActive(tf);
            }
            if (infoView != null)
            {
                infoView.gameObject.SetActive(tf);
            }
        }

        /// <summary>
        /// ステータスクリア
        /// </summary>
        public void ClearStatus()
        {
            if (subView != null)
            {
                subView.ClearStatus();
            }
        }

        /// <summary>
        /// オーラ表示
        /// </summary>
        public void DispAuraStatus(string status)
        {
            if (infoView != null)
            {
                infoView.DispAuraStatus(status);
            }
        }

        /// <summary>
        /// ダメージ表示
        /// </summary>
        public void DispDamage(DamageType type, int value)
        {
            if (subView != null)
            {
                // Only Poison, Heal and Thunder pick a style; any other DamageType shows nothing.
                string dmgStr = value.ToString();
                switch (type)
                {
                    case DamageType.Poison:
                        subView.DispDamage("damage_poison", dmgStr);
                        break;
                    case DamageType.Heal:
                        subView.DispDamage("damage_heal", dmgStr);
                        break;
                    case DamageType.Thunder:
                        subView.DispDamage("damage_thunder", dmgStr);
                        break;
                }
            }
        }

        /// <summary>
        /// アイコン明示
        /// </summary>
        public void ShowAttrIcon(int attr)
        {
            if (subView != null)
            {
                subView.ShowAttrIcon(attr);
            }
        }

        /// <summary>
        /// 弱点ノードの準備
        /// </summary>
        /// <param name="nodeNames">ノードとして使われる骨の名前</param>
        /// <param name="defaultNode">骨の見つからない時に使用されるデフォルトのノード</param>
        public void SetupWeakNode(string[] nodeNames, Transform defaultNode)
        {
            // One slot per WeakNodeId value, so three.
            weakNodes = new Transform[Enum.GetNames(typeof(WeakNodeId)).Length];
            for (int i = 0; i < weakNodes.Length; ++i)
            {
                // Missing names or bones not found fall back to defaultNode, and names past the
                // third are ignored. For example, ["a"] fills slot 0 with "a" or the default, and
                // slots 1 and 2 with the default.
                var node = (i < nodeNames.Length) ? CachedTrans.FindRecursive(nodeNames[i], false) : null;
                weakNodes[i] = (node != null) ? node : defaultNode;
            }
        }
        /// <summary>
        /// 弱点表示
        /// </summary>
        public void ShowWeakPoint(int nodeId, bool isChance)
        {
            if (weakNodes != null)
            {
                // Nothing changes while either display is already on, so HideWeakPoint must run
                // before switching nodes or modes.
                if (weakPtView != null && !weakPtView.IsShow && !weakPtView.IsShowChance)
                {
                    SysDebug.Assert(nodeId > 0 && nodeId <= weakNodes.Length);
                    // nodeId is 1-based: ids 1 to 3 map to indices 0 to 2.
                    nowWeakNode = weakNodes[nodeId - 1];
                    // Exactly one of the two display modes is turned on.
                    weakPtView.IsShow = (isChance == false);
                    weakPtView.IsShowChance = isChance;
                }
            }
        }

        /// <summary>
        /// 弱点非表示
        /// </summary>
        public void HideWeakPoint()
        {
            // With no node, LateUpdate stops moving the marker.
            nowWeakNode = null;

            if (weakPtView != null)
            {
                if (weakPtView.IsShow)
                {
                    weakPtView.IsShow = false;
                }
                if (weakPtView.IsShowChance)
                {
                    weakPtView.IsShowChance = false;
                }
            }
        }
    }
}
