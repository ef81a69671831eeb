/*
 * Builds a gacha banner from its JSON data. It shows one rarity frame, loads caption and
 * background textures whose file names carry base ids, fills the monster name and stats, and sets
 * up two hunter models and a monster model on one culling layer. Setup builds at once; SetupLater
 * only stores the arguments and SetupNow builds from them later, so SetupLater must come before
 * SetupNow. Building runs at most once per instance, and isBusy lets callers wait until every
 * texture and model has finished.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    public class SimUIGachaBannerLineup : MonoBehaviour {
        /// <summary>
        /// Arguments kept by Setup or SetupLater so that SetupNow can build from them later.
        /// </summary>
        private SimJsonGachaBannerData jsonData_;
        private int cullingNo_;
        private UIWidget widgetFrame_;
        /// <summary>
        /// Set by the first build; after that, any further Setup or SetupNow call does nothing.
        /// </summary>
        private bool isSetup_;

        [SerializeField] private GameObject[] _goRarity;                // レアリティの表示枠
        [SerializeField] private SimUITextureLoader[] _texCatchcopy;    // キャッチコピー
        [SerializeField] private SimUITextureLoader _texBg;             // 背景
        [SerializeField] private UILabel[] _labelMonster;               // モンスター名
        [SerializeField] private UILabel _labelPower;                   // 攻撃力
        [SerializeField] private UILabel _labelHP;                      // 体力
        [SerializeField] private UILabel _labelTotalPower;              // トータルパワー
        [SerializeField] private SimUIHunterModel[] _hunter;            // モデル
        [SerializeField] private SimUIMonsterModel _monster;            // モンスターモデル
        [SerializeField] private Animation _anime;                      // アニメーション

        public Animation anime { get { return _anime; } }

        /// <param name="jsonData">JSONデータ</param>
        /// <param name="cullingNo">カリングナンバー</param>
        /// <param name="widgetFrame">フレームウィジェット</param>
        public void Setup(SimJsonGachaBannerData jsonData, int cullingNo, UIWidget widgetFrame) {
            jsonData_ = jsonData;
            cullingNo_ = cullingNo;
            widgetFrame_ = widgetFrame;

            // Builds right away with the passed arguments, not the stored ones.
            setupCore_(jsonData, cullingNo, widgetFrame);
        }

        /// <summary>
        /// 準備だけする
        /// </summary>
        public void SetupLater(SimJsonGachaBannerData jsonData, int cullingNo, UIWidget widgetFrame) {
            jsonData_ = jsonData;
            cullingNo_ = cullingNo;
            widgetFrame_ = widgetFrame;
        }

        /// <summary>
        /// 準備後にやる
        /// </summary>
        public void SetupNow() {
            // Relies on SetupLater having stored the data, culling number and frame.
            setupCore_(jsonData_, cullingNo_, widgetFrame_);
        }

        private void setupCore_(SimJsonGachaBannerData jsonData, int cullingNo, UIWidget widgetFrame) {
            // The once-only guard: a second build would recreate the models and reload the
            // textures.
            if (isSetup_) {
                return;
            }
            
            isSetup_ = true;

            // Rarity is clamped to 1..5 and matched against index rarity - 1, so rarity 3 turns on
            // only _goRarity[2] and rarity 9 turns on only _goRarity[4]; null slots are skipped.
            int rarity = Mathf.Clamp(jsonData.rarity, 1, 5);
            for (int i = 0; i < _goRarity.Length; ++i) {
                if (_goRarity[i] != null) {
                    _goRarity[i].SetActive(i == rarity - 1);
                }
            }
            
            // キャッチコピー画像
            foreach (var t in _texCatchcopy) {
                // Every caption loader gets the same file, named from the gear base id of
                // monsterId padded to 7 digits.
                t.filename = "Assets/DLC/2DTextures/Gacha_Banners_Caption/tex_banner_{0:D7}.png".FormatString(SimHunterUtil.GetGearBaseId(jsonData.monsterId));
            }

            // 背景画像
            _texBg.filename = "Assets/DLC/2DTextures/Gacha_Banners_Bg/Gacha_Banners_BG_{0:D4}.png".FormatString(SimHunterUtil.GetGearBaseId(jsonData.bgId));

            // モンスター名
            foreach (var t in _labelMonster) {
                // Each label looks up the same monster base data and gets the same name.
                t.text = SimBaseDataUtil.GetMonsterBaseData(jsonData.monsterId).name;
            }

            // 攻撃力、体力
            _labelPower.text = jsonData.power.ToString();
            _labelHP.text = jsonData.hp.ToString();
            _labelTotalPower.text = jsonData.totalPower.ToString();

            // モデル
            _hunter[0].layerName = SimHunterUtil.GetCullingLayerName(cullingNo);
            // Both hunters get the same equipment ids and the same culling layer as the monster,
            // differing only in the 1 or 2 passed here.
            _hunter[0].SetupBanner(jsonData.weaponId, jsonData.helmetId, jsonData.armorId, jsonData.gauntletId,
                1, -1, null);
            _hunter[1].layerName = SimHunterUtil.GetCullingLayerName(cullingNo);
            _hunter[1].SetupBanner(jsonData.weaponId, jsonData.helmetId, jsonData.armorId, jsonData.gauntletId,
                2, -1, null);

            // モンスター
            _monster.layerName = SimHunterUtil.GetCullingLayerName(cullingNo);
            // The monster uses the same layer, so one culling mask covers all three models.
            _monster.SetupBanner(jsonData.monsterId, null);
        }

        /// <summary>
        /// Stays true while any caption texture, the background, either hunter or the monster is
        /// still busy, and becomes false only when all of them are done.
        /// </summary>
        public bool isBusy {
            get {
                foreach (var texture in _texCatchcopy) {
                    if (texture.isBusy) {
                        return true;
                    }
                }

                if (_texBg.isBusy) {
                    return true;
                }
                
                if (_hunter[0].isBusy) {
                    return true;
                }
                if (_hunter[1].isBusy) {
                    return true;
                }
                if (_monster.isBusy) {
                    return true;
                }

                return false;
            }
        }
    }
}
