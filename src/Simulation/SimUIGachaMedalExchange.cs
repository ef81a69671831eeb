/*
 * Fills the medal exchange panel with the user's coin count as the medal total, and with one trade
 * banner's limit text and image chosen by lineupNo. The banner variants also hide the exchange
 * button, fix the cell height and hide the inactive frame. SetupLayer moves the panel and arrow
 * panel onto a culling layer and limits the clipping camera to that layer. SetBannerInfo takes its
 * limit text from the scroll banner's selected cell.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
	public class SimUIGachaMedalExchange : MonoBehaviour {
        [SerializeField] private SimUIButton _button;
        [SerializeField] private UILabel _labelMedal;

        [SerializeField] private UILabel _labelLimit;
        [SerializeField] private SimUICell _cell;
        [SerializeField] private GameObject _inactive;

        [SerializeField] private UILabel[] _labelMissionNo;
        [SerializeField] private SimUITextureLoader _texBanner;           // バナー画像
        [SerializeField] private UILabel _labelMonster;                   // 開催一覧から使用するモンスター名
        [SerializeField] private UILabel _labelLimitBanner;               // 開催一覧から使用する開催期間
        [SerializeField] private SimUIScrollBanner _scrollBanner;
        [SerializeField] private UIPanel _panel;
        [SerializeField] private UIWidget _widgetFrame;                    // カメラクリッピング範囲の基準となるウィジェット
        [SerializeField] private SimUIClippingCamera _clippingCamera;[SerializeField] private UIPanel _arrowPanel;
        [SerializeField] private SimUIButton _arrowLeftButton;
        [SerializeField] private SimUIButton _arrowRightButton;
        [SerializeField] private SimUIButton _nextSceneButton;

        /// <summary>
        /// Layer index from SetupLayer, used for both panels and the camera mask.
        /// </summary>
        private int layer_;

        public SimUIButton button { get { return _button; } }
        public SimUIButton arrowLeftButton { get { return _arrowLeftButton; } }
        public SimUIButton arrowRightButton { get { return _arrowRightButton; } }
        public SimUIButton nextSceneButton { get { return _nextSceneButton; } }
        
        /// <summary>
        /// 所持メダル数
        /// </summary>
        public int medal {
            // Write-only; it only updates the label text.
            set { _labelMedal.text = value.ToString(); }
        }

        /// <summary>
        /// 未開催枠
        /// </summary>
        public GameObject inactive { get { return _inactive; } }

        /// <summary>
        /// 次回開催の番号を指定
        /// </summary>
        public int openMission {
            // Writes the same number to the first two labels, so the array needs at least two
            // entries.
            set { string num = value.ToString(); _labelMissionNo[0].text = num; _labelMissionNo[1].text = num; }
        }

        public SimUIScrollBanner scrollBanner { get { return _scrollBanner; } }

        /// <param name="gachaLineup">ガチャ交換のJSONデータ</param>
        /// <param name="lineupNo">ガチャ交換番号デフォルトは0</param>
        public void Setup(SimJsonGachaLineup gachaLineup, int lineupNo = 0) {
            medal = SimParamManager.jsonHome.userParam.coin;                            // メダルの数
            // lineupNo indexes tradeBanner directly; the default 0 picks the first banner.
            _labelLimit.text = gachaLineup.tradeBanner[lineupNo].tradeLimit;            // 開催期限
            // The banner id is zero-padded to 8 digits in the file name.
            _texBanner.filename = "Assets/DLC/2DTextures/Gacha_Banners_MedalTrade/banner_medal_trade_{0:d8}.png".FormatString(gachaLineup.tradeBanner[lineupNo].tradeBannerId);    //　画像
        }

        /// <summary>
        /// バナー用の更新
        /// </summary>
        /// <param name="gachaLineup">ガチャ交換のJSONデータ</param>
        /// <param name="lineupNo">ガチャ交換番号デフォルトは0</param>
        public void SetupBanner(SimJsonGachaLineup gachaLineup, int lineupNo = 0) {
            medal = SimParamManager.jsonHome.userParam.coin;                            // メダルの数
            _labelLimit.text = gachaLineup.tradeBanner[lineupNo].tradeLimit;            // 開催期限
            _texBanner.filename = "Assets/DLC/2DTextures/Gacha_Banners_MedalTrade/banner_medal_trade_{0:d8}.png".FormatString(gachaLineup.tradeBanner[lineupNo].tradeBannerId);    //　画像
            // Banner mode hides the exchange button, uses a fixed cell height of 350 and hides the
            // inactive frame.
            _button.isDisplay = false;
            _cell.height = 350.0f;
            _inactive.SetActive(false);
        }

        /// <summary>
        /// ガチャ交換のレイヤー設定
        /// </summary>
        /// <param name="cullingNo">カリングナンバー</param>
        /// <param name="additionalClipping">追加クリッピング</param>
        public void SetupLayer(int cullingNo, UIWidget additionalClipping) {
            // The layer comes from the culling number's layer name; the camera mask is one bit at
            // that index, so layer 10 gives 1 << 10 = 1024.
            layer_ = LayerMask.NameToLayer (SimHunterUtil.GetCullingLayerName(cullingNo));

            _panel.gameObject.layer = layer_;
            _clippingCamera.camera.cullingMask = (1 << layer_);
            _clippingCamera.widget = _widgetFrame;
            // Adds the extra widget on every call, so calling SetupLayer twice lists it twice.
            _clippingCamera.additionalWidgets.Add(additionalClipping);
            
            // The arrow panel shares the layer so the same camera renders it.
            _arrowPanel.gameObject.layer = layer_;
        }
                
        public void SetupScrollBanner (SimJsonGachaLineup gachaLineup) {
            medal = SimParamManager.jsonHome.userParam.coin;                            // メダルの数
            // Clears both banner texts; SetBannerInfo fills the limit later from the selection.
            _labelMonster.text = string.Empty;                                          // モンスター名
            _labelLimitBanner.text = string.Empty;                                      // 開催期限
        }
        
        public void SetupBannerNoneButton(SimJsonGachaLineup gachaLineup) {
            SetupScrollBanner(gachaLineup);
            button.isDisplay = false;
            // Same as banner mode but with a 420 cell height.
            _cell.height = 420.0f;                        
            _inactive.SetActive(false);
        }
        
        public void SetBannerInfo (SimJsonGachaLineup gachaLineup) {
            // Returns without changes when the selected cell is beyond the last trade banner, so
            // the previous limit text stays.
            if (scrollBanner.selectCellNum >= gachaLineup.tradeBanner.Length) {
                return;
            }
            _labelMonster.text = string.Empty;                                          // モンスター名
            // The limit comes from the trade banner at the selected cell's index.
            _labelLimitBanner.text = gachaLineup.tradeBanner[scrollBanner.selectCellNum].tradeLimit;      // 開催期限
        }
    }
}
