/*
 * Drives one hunter's HUD panel: the life gauges, name, number or role sprite, condition icon,
 * buff and debuff icons, and queued ability pop-ups. Life uses two gauges: lifeGauge jumps
 * straight to the new value, while lifeDiffGauge rises at once but only falls gradually in Update,
 * leaving a trailing bar after damage. AbilityAwake puts texts in a queue. Update shows them one
 * at a time, at least minAbilityTime apart, each in a slot taken from a bank built over
 * dispAbilities in Awake, and hands a slot back once its Animation stops. Awake must run before
 * Update, because Update uses abilityQueue and abilityBank without null checks.
 */
namespace Rpg.Battle
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// ハンターの情報表示
    public class HunterInfoView : MonoBehaviour
    {
        /// <summary>
        /// Scaled by Scale; while unassigned, Scale has no effect.
        /// </summary>
        [SerializeField]
        private Transform scaleRoot = null;

        /// <summary>
        /// Shows the current life fraction directly.
        /// </summary>
        [SerializeField]
        private RpgIfGauge lifeGauge = null;

        /// <summary>
        /// Trailing bar: Life keeps it at or above lifeGauge, and Update shrinks it back down
        /// toward lifeGauge.
        /// </summary>
        [SerializeField]
        private RpgIfGauge lifeDiffGauge = null;

        [SerializeField]
        private UILabel dispName = null;

        /// <summary>
        /// Shared by Role and Number, so whichever was set last decides the sprite; MyColor and
        /// IsEmphasis act on this sprite as well.
        /// </summary>
        [SerializeField]
        private UISprite dispNumber = null;

        /// <summary>
        /// Active only while ConditionName holds a non-empty value.
        /// </summary>
        [SerializeField]
        private GameObject conditionRoot = null;

        [SerializeField]
        private UISprite conditionIcon = null;

        /// <summary>
        /// Filled front to back by AddStatusIcon; its length caps how many icons can show at once.
        /// </summary>
        [SerializeField]
        private UISprite[] statusIcons = null;

        /// <summary>
        /// Ability pop-up slots; their count also sets the initial queue capacity in Awake.
        /// </summary>
        [SerializeField]
        private Ability[] dispAbilities = null;

        /// <summary>
        /// Indexed by the value given to Role; values at or beyond the array length are ignored.
        /// </summary>
        private static readonly string[] roleNames =
        {
            "spr_icon_sub1",
            "spr_icon_leader",
            "spr_icon_sub2",
            "spr_icon_support"
        };

        /// <summary>
        /// Indexed zero-based by Number, so 0 selects the first entry.
        /// </summary>
        private static readonly string[] numberNames =
        {
            "spr_icon_1p",
            "spr_icon_2p",
            "spr_icon_3p",
            "spr_icon_4p"
        };

        /// 差を減少させる値.
        [SerializeField]
        private float deltaDiff = 0.01f;

        /// 差を減少さえせる率.
        [SerializeField]
        private float multiDiff = 0.03f;

        /// 能力表示のインターバル時間.
        [SerializeField]
        private float minAbilityTime = 0.5f;

        /// <summary>
        /// Created in Awake over dispAbilities; Get yields a free slot or null, and Back returns a
        /// slot to it.
        /// </summary>
        private ObjectBank<Ability> abilityBank;

        /// <summary>
        /// Pending ability texts, in the form "first" or "first:second".
        /// </summary>
        private Queue<string> abilityQueue; 

        /// <summary>
        /// Seconds since the last pop-up was shown. It keeps growing while the queue is empty, so a
        /// text queued after a quiet period appears on the next frame.
        /// </summary>
        private float passAbilityTime;

        /// <summary>
        /// Index of the next free entry in statusIcons.
        /// </summary>
        private int statusIconCount;

        /// 表示スケール.
        public float Scale
        {
            set
            {
                if (scaleRoot != null)
                {
                    scaleRoot.localScale = Vector3.one * value;
                }
            }
        }

        /// HPの設定.
        public float Life
        {
            set
            {
                // Clamping keeps both gauges in 0..1. Example: going from 0.8 to 0.5 sets
                // lifeGauge to 0.5 while the diff gauge stays at 0.8 and drains; healing to 0.9
                // raises both gauges at once.
                value = Mathf.Clamp01(value);

                if (lifeDiffGauge != null &&
                    lifeDiffGauge.amount < value)
                {
                    lifeDiffGauge.amount = value;
                }

                if (lifeGauge != null)
                {
                    lifeGauge.amount = value;
                }
            }
        }

        /// <summary>
        /// Sets both gauges to the same value, so no trailing drain plays, as Life would show after
        /// damage.
        /// </summary>
        public float StartLife
        {
            set
            {
                value = Mathf.Clamp01(value);

                if (lifeDiffGauge != null)
                {
                    lifeDiffGauge.amount = value;
                }

                if (lifeGauge != null)
                {
                    lifeGauge.amount = value;
                }
            }
        }

        /// ロールセット.
        public int Role
        {
            set
            {
                // Writes the same sprite as Number.
                if ( dispNumber != null &&
                    value < roleNames.Length)
                {
                    dispNumber.spriteName = roleNames[value];
                }
            }
        }

        public int Number
        {
            set
            {
                if ( dispNumber != null &&
                    value < numberNames.Length)
                {
                    dispNumber.spriteName = numberNames[value];
                }
            }
        }

        /// 強調を設定.
        public bool IsEmphasis
        {
            set
            {
                if ( dispNumber != null)
                {
                    // Enabling or disabling the sprite's Animation component turns the emphasis
                    // motion on or off; if the sprite has no Animation, this does nothing.
                    var anim = dispNumber.GetComponent<Animation>();
                    if (anim != null)
                    {
                        anim.enabled = value;
                    }
                }
            }
        }

        public string Name
        {
            set
            {
                if ( dispName != null)
                {
                    dispName.text = value;
                }
            }
        }

        public Color MyColor
        {
            // Unlike the setter, the getter does not check dispNumber for null.
            get { return dispNumber.color; }
            set
            {
                if ( dispNumber != null)
                {
                    dispNumber.color = value;
                }
            }
        }

        /// 状態異常情報のセット.
        public string ConditionName
        {
            // Returns null while the condition icon is hidden, even if a sprite name is still set
            // on it.
            get { return conditionRoot.activeSelf ? conditionIcon.spriteName : null; }
            set
            {
                if ( conditionRoot != null &&
                    conditionIcon != null)
                {
                    // A null or empty name hides the condition icon; the old sprite name is kept.
                    if (string.IsNullOrEmpty(value))
                    {
                        conditionRoot.SetActive(false);
                    }
                    else
                    {
                        conditionRoot.SetActive(true);
                        conditionIcon.spriteName = value;
                    }
                }
            }
        }

        /// 能力の発動.
        public string AbilityAwake
        {
            set
            {
                // Texts set before Awake are dropped, because the queue is still null; the disable
                // marker name is never queued.
                if (abilityQueue != null && value != AbilityBehaviour.DISABLE_ABILITY_NAME)
                {
                    abilityQueue.Enqueue(value);
                }
            }
        }

        void Awake()
        {
            // Callback given to the bank; it deactivates a slot's root.
            System.Action<Ability> dispose = (ability) => ability.root.SetActive(false);
            abilityBank = new ObjectBank<Ability>(dispAbilities, dispose);
            // The capacity is only an initial size; the queue grows if more texts arrive.
            abilityQueue = new Queue<string>(dispAbilities.Length);
        }

        void Update()
        {
            if (lifeGauge != null && lifeDiffGauge != null)
            {
                // The gap only shrinks here, since Life already raises the diff gauge. Example
                // with deltaDiff 0.01 and multiDiff 0.03: a gap of 0.3 loses 0.009 this frame (3%
                // of the gap), so the gap shrinks by a fixed share each frame, not scaled by
                // deltaTime, until it is 0.01 or less and snaps shut.
                var diff = lifeDiffGauge.amount - lifeGauge.amount;

                if (diff > 0)
                {
                    if (diff > deltaDiff)
                    {
                        lifeDiffGauge.amount -= multiDiff * diff;
                    }
                    else
                    {
                        lifeDiffGauge.amount -= diff;
                    }
                }
            }

            passAbilityTime += Time.deltaTime;
            // At most one pop-up starts per frame, and only after minAbilityTime has passed.
            if (abilityQueue.Count > 0 && passAbilityTime > minAbilityTime)
            {
                // Peek rather than Dequeue: if the bank has no free slot, the text stays queued
                // for a retry next frame and the timer is not reset.
                var ability = abilityQueue.Peek();

                // "Fire:Up" puts "Fire" in label1 and "Up" in label2. A text with no colon fills
                // only label1, so label2 keeps whatever text it had before.
                var splits = ability.Split(':');

                var dispAbility = abilityBank.Get();
                if (dispAbility != null)
                {
                    dispAbility.root.SetActive(true);

                    if (splits.Length > 0)
                    {
                        dispAbility.label1.text = splits[0];
                    }

                    if (splits.Length > 1)
                    {
                        dispAbility.label2.text = splits[1];
                    }

                    // Rewinding first restarts a reused slot's animation from its beginning.
                    dispAbility.anim.Rewind();
                    dispAbility.anim.Play();

                    abilityQueue.Dequeue();

                    passAbilityTime = 0;
                }
            }

            // Slots whose animation has finished go back to the bank; the bank's dispose callback
            // hides them.
            abilityBank.ForEach(ability =>
            {
                if (!ability.anim.isPlaying)
                {
                    abilityBank.Back(ability);   
                }
            });
        }

        /// ステータス変化アイコンの追加.
        public void AddStatusIcon(string iconName)
        {
            // Icons past the array length are silently dropped. The same name added twice takes
            // two slots.
            if (statusIconCount < statusIcons.Length)
            {
                var uiSprite = statusIcons[statusIconCount];
                uiSprite.enabled = true;
                uiSprite.spriteName = iconName;

                ++statusIconCount;
            }
        }

        /// ステータス変化アイコンをすべて消す.
        public void ClearStatusIcons()
        {
            // Hides every icon and resets the count; sprite names are overwritten on the next
            // AddStatusIcon.
            foreach (var uiSprite in statusIcons)
            {
                uiSprite.enabled = false;
            }            
            statusIconCount = 0;
        }

        /// 能力通達用情報.
        [System.Serializable]
        class Ability
        {
            /// <summary>
            /// Root object that is shown and hidden as the slot is used.
            /// </summary>
            public GameObject root;
            public UILabel label1;
            public UILabel label2;
            public Animation anim;
        }
    }
}
