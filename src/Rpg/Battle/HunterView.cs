/*
 * Battle view for one hunter, built on BattlerView. It owns a sub view, an info view, an indicator
 * object, a shadow and one gear burst cut-in per gear type, and forwards most setters to them
 * after a null check. Awake loads the sub and info prefabs if they were not assigned and finds the
 * shadow. LateUpdate keeps the sub view and the indicator at the hunter's position, and OnDestroy
 * destroys every owned object. Whether the info view shows depends on three flags: Show, ShowInfo
 * and HideInfo.
 */
namespace Rpg.Battle
{
    using System.Collections;
    using System.Collections.Generic;
    using DRAROTEC;
    using UnityEngine;

    /// ハンタービュー.
    public class HunterView : BattlerView
    {
        /// バフ・デバフ表示定義.
        public enum Status
        {
            Power = 0,              // 攻撃力デバフ
            Speed,                  // 行動速度デバフ
            AddStunRate,
            Defence,                // 防御力デバフ

            // ファイト2.5
            Critical,               // クリティカルダメージ
            FirePower,              // 火属性ダメージ倍率
            WaterPower,             // 水属性ダメージ倍率
            WoodPower,              // 木属性ダメージ倍率
            LightPower,             // 光属性ダメージ倍率
            DarkPower,              // 闇属性ダメージ倍率
            FireTolerance,          // 火属性ダメージ軽減
            WaterTolerance,         // 水属性ダメージ軽減
            WoodTolerance,          // 木属性ダメージ軽減
            LightTolerance,         // 光属性ダメージ軽減
            DarkTolerance,          // 闇属性ダメージ軽減
        };

        /// <summary>
        /// If not assigned in the scene, Awake loads and creates it.
        /// </summary>
        [SerializeField]
        private HunterSubView subView = null;

        [SerializeField]
        private HunterInfoView infoView = null;

        /// <summary>
        /// Created by CreateIndicator and hidden until ShowIndicator.
        /// </summary>
        [SerializeField]
        private GameObject indicatorView = null;

        [SerializeField]
        private GameObject shadow = null;
        /// <summary>
        /// One slot per gear type, indexed by (int)GearType and filled by SetupGearBurst; null
        /// until then.
        /// </summary>
        private GearBurstCutin2DView[] cutinViews = new GearBurstCutin2DView[4];

        /// <summary>
        /// Last value given to ShowSub; Show combines it with its own argument.
        /// </summary>
        private bool isShowSub = true;

        private bool isShowInfo = true;

        /// <summary>
        /// Set by HideInfo; while true, the info view stays hidden whatever ShowInfo says.
        /// </summary>
        private bool isHideInfo = false;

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
        /// Queued by the info view, which shows the texts one at a time.
        /// </summary>
        public string AbilityAwake
        {
            set
            {
                if (infoView != null)
                {
                    infoView.AbilityAwake = value;
                }
            }
        }
        /// HPを設定します.
        public float Life
        {
            // Fraction of full life; the info view clamps it to 0..1.
            set
            {
                if (infoView != null)
                {
                    infoView.Life = value;
                }
            }
        }

        /// <summary>
        /// Sets both life gauges at once, with no trailing drain.
        /// </summary>
        public float StartLife
        {
            set
            {
                if (infoView != null)
                {
                    infoView.StartLife = value;
                }
            }
        }

        /// 番号を設定します.
        public int Role
        {
            // Role and Number write the same sprite, so the later call wins.
            set
            {
                if (infoView != null)
                {
                    infoView.Role = value;
                }
            }
        }

        public int Number
        {
            set
            {
                if (infoView != null)
                {
                    infoView.Number = value;
                }
            }
        }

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
        /// 強調。
        /// </summary>
        public bool IsEmphasis
        {
            set
            {
                if (infoView != null)
                {
                    infoView.IsEmphasis = value;
                }
            }
        }

        /// 色.
        public Color MyColor
        {
            // The getter has no null check, unlike the setter.
            get { return infoView.MyColor; }
            set
            {
                if (infoView != null)
                {
                    infoView.MyColor = value;
                }
            }
        }

        /// 異常状態を設定.
        public string ConditionName
        {
            // Returns null when there is no info view.
            get { return (infoView != null) ? infoView.ConditionName : null; }
            set
            {
                if (infoView != null)
                {
                    infoView.ConditionName = value;
                }
            }
        }

        /// 表示スケール.
        public float InfoScale
        {
            set
            {
                if (infoView != null)
                {
                    infoView.Scale = value;
                }
            }
        }

        /// ギアバーストカットインビュー.
        public GearBurstCutin2DView this[GearType gearType]
        {
            get
            {
                // Returns null for a gear type whose cut-in has not been set up yet.
                var index = (int) gearType;
                SysDebug.Assert(index >= 0 && index < cutinViews.Length);
                return cutinViews[index];
            }
        }

        /// ハンタービューの初期化.
        protected override void Awake()
        {
            // Runs the base setup first; CachedTrans is used below.
            base.Awake();
            EffectRoot = CachedTrans.FindRecursive("j_mune");

            // サブビューの生成
            if (subView == null)
            {
                // Loads the prefab and creates it on the main panel at the hunter's position.
                var path = Rpg.Battle.Data.BattleResources.FieldModelPath("HunterSub");
                var req = SysResourceLoader.Load(path);
                var go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                subView = go.GetComponent<HunterSubView>();
            }

            // 情報ビューの生成
            if (infoView == null)
            {
                var path = Rpg.Battle.Data.BattleResources.FieldModelPath("HunterInfo");
                var req = SysResourceLoader.Load(path);
                var go = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                infoView = go.GetComponent<HunterInfoView>();
            }

            // 影
            if (shadow == null)
            {
                // Leaves shadow null when no child with that name exists, so ShowShadow then does
                // nothing.
                var t = CachedTrans.FindRecursive("shadow_grid");
                if (t != null)
                {
                    shadow = t.gameObject;
                }
            }
        }

        /// ハンタービューの更新.
        private void LateUpdate()
        {
            // サブビューの移動
            if (subView != null)
            {
                // LateUpdate runs after every Update in the frame, so the sub view follows the
                // position the hunter reached this frame.
                SysUIPanelManager.Adjust3d(subView.transform, CachedTrans.position);
            }

            // インジケータビューの移動
            if (indicatorView != null && indicatorView.activeSelf)
            {
                SysUIPanelManager.Adjust3d(indicatorView.transform, CachedTrans.position);
            }
        }

        private void OnDestroy()
        {
            // Each owned object is destroyed and its reference cleared.
            if (subView != null)
            {
                Destroy(subView.gameObject);
                subView = null;
            }

            if (infoView != null)
            {
                Destroy(infoView.gameObject);
                infoView = null;
            }

            if (indicatorView != null)
            {
                Destroy(indicatorView.gameObject);
                indicatorView = null;
            }

            // Cut-ins created by SetupGearBurst are destroyed too.
            for (var i = 0; i < cutinViews.Length; i++)
            {
                if (cutinViews[i] != null)
                {
                    Destroy(cutinViews[i].gameObject);
                    cutinViews[i] = null;
                }
            }
        }

        /// 表示切り替え.
        public override void Show(bool tf)
        {
            // The base class handles the hunter itself; the sub and info views then follow the
            // stored flags.
            base.Show(tf);

            if (subView != null)
            {
                subView.gameObject.SetActive(tf && isShowSub);
            }

            if (infoView != null)
            {
                // The info view shows only when the hunter is shown, ShowInfo is on and HideInfo
                // is off.
                infoView.gameObject.SetActive(tf && isShowInfo && !isHideInfo);
            }
        }

        /// サブビューの表示切り替え.
        public void ShowSub(bool tf)
        {
            // Sets the sub view straight to tf without regard to the last Show call; the flag
            // matters at the next Show.
            isShowSub = tf;

            if (subView != null)
            {
                subView.gameObject.SetActive(tf);
            }
        }

        /// サブビュー上のステータスのクリア.
        public void ClearStatus()
        {
            if (subView != null)
            {
                subView.ClearStatus();
            }
        }

        /// 情報ビューのオン無効.
        public void ShowInfo(bool tf)
        {
            isShowInfo = tf;

            if (infoView != null)
            {
                // Unlike Show, this ignores the hunter's own visibility.
                infoView.gameObject.SetActive(isShowInfo && !isHideInfo);
            }
        }

        /// 情報ビューの非表示.
        public void HideInfo(bool tf)
        {
            // Takes precedence over ShowInfo: while it is true the info view stays hidden.
            isHideInfo = tf;

            if (infoView != null)
            {
                infoView.gameObject.SetActive(isShowInfo && !isHideInfo);
            }
        }

        /// インジケータビューの生成.
        public void CreateIndicator()
        {
            // Creates the indicator only once. Its relay callback hides it, and it starts hidden.
            if (indicatorView == null)
            {
                var path = Rpg.Battle.Data.BattleResources.FieldModelPath("Indicator");
                var req = SysResourceLoader.Load(path);
                indicatorView = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, req.prefab, CachedTrans.position);
                indicatorView.GetComponent<RelayMessage>().onRelay = () => { indicatorView.SetActive(false); };
                indicatorView.SetActive(false);
            }
        }

        /// インジケータビューを表示.
        public void ShowIndicator(bool tf)
        {
            if (indicatorView != null)
            {
                indicatorView.SetActive(tf);

                if (tf)
                {
                    // The forward animation plays each time the indicator is shown.
                    ActiveAnimation.Play(indicatorView.GetComponent<Animation>(), AnimationOrTween.Direction.Forward);
                }
            }
        }

        /// 影表示切り替え.
        public void ShowShadow(bool tf)
        {
            if (shadow != null)
            {
                shadow.SetActive(tf);
            }
        }

        /// プレイヤーのステータスに変化あり通知.
        public void AddStatusIcon(Status status, bool upDown)
        {
            if (infoView != null)
            {
                // Example: Defence with upDown false adds "spr_down_04". Element power and
                // tolerance entries add an icon only when upDown is true.
                switch (status)
                {
                    case Status.Power:
                        {
                            infoView.AddStatusIcon(upDown ? "spr_up_01" : "spr_down_01");
                        }
                        break;

                    case Status.Speed:
                        {
                            infoView.AddStatusIcon(upDown ? "spr_up_02" : "spr_down_02");
                        }
                        break;

                    case Status.AddStunRate:
                        {
                            infoView.AddStatusIcon(upDown ? "spr_up_03" : "spr_down_03");
                        }
                        break;

                    case Status.Defence:
                        {
                            infoView.AddStatusIcon(upDown ? "spr_up_04" : "spr_down_04");
                        }
                        break;

                    case Status.Critical:
                        {
                            infoView.AddStatusIcon(upDown ? "spr_up_05" : "spr_down_05");
                        }
                        break;

                    case Status.FirePower:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_01_fire");
                            }
                        }
                        break;

                    case Status.WaterPower:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_01_water");
                            }
                        }
                        break;

                    case Status.WoodPower:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_01_wood");
                            }
                        }
                        break;

                    case Status.LightPower:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_01_light");
                            }
                        }
                        break;

                    case Status.DarkPower:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_01_dark");
                            }
                        }
                        break;


                    case Status.FireTolerance:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_04_fire");
                            }
                        }
                        break;

                    case Status.WaterTolerance:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_04_water");
                            }
                        }
                        break;

                    case Status.WoodTolerance:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_04_wood");
                            }
                        }
                        break;

                    case Status.LightTolerance:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_04_light");
                            }
                        }
                        break;

                    case Status.DarkTolerance:
                        {
                            if (upDown)
                            {
                                infoView.AddStatusIcon("spr_up_04_dark");
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ステータスアイコンの全消し.
        /// </summary>
        public void ClearStatusIcons()
        {
            if (infoView != null)
            {
                infoView.ClearStatusIcons();
            }
        }

        /// 値得設定.
        public void DispDamage(DamageType type, int value)
        {
            // Damage types without a case below show nothing.
            if (subView != null)
            {
                // Shown as a plain decimal string, e.g. 120 becomes "120".
                var num = value.ToString();

                switch (type)
                {
                    case DamageType.Normal:
                        {
                            subView.DispDamage("damage_normal", num);
                        }
                        break;

                    case DamageType.Poison:
                        {
                            subView.DispDamage("damage_poison", num);
                        }
                        break;

                    case DamageType.Heal:
                        {
                            subView.DispDamage("damage_heal", num);
                        }
                        break;

                    case DamageType.Thunder:
                        {
                            subView.DispDamage("damage_thunder", num);
                        }
                        break;

                    case DamageType.JustGuard:
                        {
                            subView.DispDamage("damage_justguard", num);
                        }
                        break;
                }
            }
        }

        /// Miss処理.
        public void DispMiss()
        {
            if (subView != null)
            {
                // Uses the normal damage style, with "Miss" as its text.
                subView.DispDamage("damage_normal", "Miss");
            }
        }

        /// 属性アイコン表示処理.
        public void ShowAttrIcon(int attr)
        {
            if (subView != null)
            {
                subView.ShowAttrIcon(attr);
            }
        }

        /// 吹き出し.
        public void BalloonMsg(string txt, int id = 2)
        {
            // id 1 shows the first balloon and id 2 (the default) the second; any other id does
            // nothing.
            if (id == 1)
            {
                if (subView != null)
                {
                    subView.ShowBalloon01(txt);
                }
            }
            else if(id == 2)
            {
                if (subView != null)
                {
                    subView.ShowBalloon02(txt);
                }
            }
        }

        /// <summary>
        /// Coroutine that creates the cut-in for a gear type once; if one already exists, it ends
        /// at once.
        /// </summary>
        public IEnumerator SetupGearBurst(GearType gearType, string gbName, int monsterId, int rarity)
        {
            int cutinIndex = (int)gearType;
            SysDebug.Assert(cutinIndex < cutinViews.Length);
            if (cutinViews[cutinIndex] == null)
            {
                // Converts the hunter's world position to screen space and then to UI coordinates,
                // so the cut-in sits at the hunter's height.
                var screenPos = Camera.main.WorldToScreenPoint(CachedTrans.position);
                var uiPos = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIPos3(screenPos);

                // Rarity is clamped to 1..6 to pick the prefab, e.g. 9 uses GearBurstCutinRarity6
                // and 0 uses GearBurstCutinRarity1.
                string path = Rpg.Battle.Data.BattleResources.UIModelPath(string.Format("GearBurstCutinRarity{0}", Mathf.Clamp(rarity, 1, 6)));
                var req = SysResourceLoader.Load(path, true);
                // Waits one frame at a time until the load is no longer busy.
                while (req.isBusy)
                {
                    yield return null;
                }

                // Anchored to the left edge at x 0 and the hunter's UI y.
                var go = SysUIPanelManager.Instantiate2d(SysUIPanelId.Main, SysUIAnchorType.Left, req.prefab, new Vector2(0, uiPos.y));
                var cutinView = go.GetComponent<GearBurstCutin2DView>();
                // If the prefab has no cut-in component, the slot stays null, so the next call
                // loads the prefab again.
                if (cutinView != null)
                {
                    cutinView.Setup(gbName, monsterId);
                    cutinViews[cutinIndex] = cutinView;
                }
            }
        }
    }
}
