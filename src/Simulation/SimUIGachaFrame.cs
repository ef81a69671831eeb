/*
 * Fills one gacha entry with single and multi pull prices and counts, lock state, period text,
 * price icons, a tab sprite chosen by gacha type, and the discount and advert overlays. Setup
 * keeps the data for the gachaData getter, resets both price colors to white, and then calls
 * SetupEventDisCount last. SetupEventDisCount hides every overlay and then turns on only those the
 * data asks for, recoloring discounted prices green, so a reused frame keeps no state from earlier
 * data. Owners hook up the exposed buttons themselves.
 */
using DRAROTEC;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Simulation {
	public class SimUIGachaFrame : MonoBehaviour {
		/// <summary>
		/// Set by Setup and read back through gachaData.
		/// </summary>
		private SimJsonGachaData gachaData_ = null;
        [SerializeField] private SimUIButton _buttonSingleGacha;
        [SerializeField] private SimUIButton _buttonMultiGacha = null;
        [SerializeField] private SimUIButton _buttonLineup = null;
        [SerializeField] private UILabel[] _labelMultiGacha = null;
        [SerializeField] private UILabel _labelMultiGachaPrice;                                   // マルチガチャ価格ラベル
        [SerializeField] private UILabel _labelSingleGachaPrice;                                  // シングルガチャ価格ラベル
        [SerializeField] private UISprite _sprSingleIcon;                                         // シングルガチャ値段アイコン
        [SerializeField] private UISprite _sprMultiIcon;                                          // マルチガチャ値段アイコン
        [SerializeField] private UILabel _labelLimit;                                             // 期間
        [SerializeField] private GameObject _goNew;                                               // 「NEW」アイコン
        [SerializeField] private UISprite _spriteCampain;                                         // キャンペーンバナー
        [SerializeField] private GameObject _goMultiStar;                                         // 特定モンスターあり
        [SerializeField] private UIPanel _panel;
        [SerializeField] private GameObject _goLocked;
        [SerializeField] private UILabel _labelLocked;
        [SerializeField] private GameObject _goInfoBar;                                           // バナー情報
        [SerializeField] private GameObject _goMultiInfoBalloon, _goSigleInfoBalloon;             // ふきだし    
        [SerializeField] private UILabel _labelInfoBar;                                           // バナー情報文字
        [SerializeField] private UILabel[] _labelMultiInfoBalloon;                                // ふきだしのもじ
        [SerializeField] private UILabel[] _labelSigleInfoBalloon;                                // ふきだしのもじ

        public SimUIButton buttonSingleGacha { get { return _buttonSingleGacha; } }
        public SimUIButton buttonMultiGacha { get { return _buttonMultiGacha; } }
        public SimUIButton buttonLineup { get { return _buttonLineup; } }

        /// <summary>
        /// 表示するかしないかの "NEW"
        /// </summary>
        public bool showNew {
            // Write-only; Setup hides NEW, so set this after Setup.
            set { _goNew.SetActive(value); }
        }

        public SimJsonGachaData gachaData { get { return gachaData_; } }

        public UIPanel panel { get { return _panel; } }
        
        /// <summary>
        /// Write-only; it overrides the locked text that Setup writes.
        /// </summary>
        public string textLocked { set { _labelLocked.text = value; } }

        /// <param name="lineupId">ガチャ番号</param>
        /// <param name="isOpen">このガチャが解放されているかどうか</param>
        /// <param name="gachaData">ガチャのJSONデータ</param>
        public void Setup(int lineupId, bool isOpen, SimJsonGachaData gachaData) {
            gachaData_ = gachaData;
            // Every multi count label shows the same multiNum.
            foreach (var numData in _labelMultiGacha) {
                numData.text = gachaData.multiNum.ToString();
            }
            
            // Prices are written with a full-width "ｘ" prefix, so multiItemNum 50 shows "ｘ50".
            _labelMultiGachaPrice.text = "ｘ" + gachaData.multiItemNum;
            _labelSingleGachaPrice.text = "ｘ" + gachaData.singleItemNum;
            // Reset to white here so that only SetupEventDisCount can turn a price green.
            _labelMultiGachaPrice.color = new Color32(255, 255, 255, 255);
            _labelSingleGachaPrice.color = new Color32(255, 255, 255, 255);

            _goMultiStar.SetActive(gachaData.multiStar);
            // A locked gacha disables both pull buttons; the lineup button is left as it is.
            _buttonSingleGacha.isEnable = isOpen;
            _buttonMultiGacha.isEnable = isOpen;
            _goLocked.SetActive(!isOpen);
            if (!isOpen) {
                // Integer division by 100 gives the number shown in the locked text, so lineupId
                // 305 gives "3".
                _labelLocked.text = SysTextData.GetText("gacha_locked", (lineupId / 100).ToString());
            }
            // The multi button is hidden entirely when the gacha has no multi pull.
            _buttonMultiGacha.isDisplay = gachaData.isMulti;
            _labelLimit.text = gachaData.limit;
            _sprMultiIcon.spriteName = "spr_icon_" + SimItemUtil.GetItemPostFixMini(gachaData.itemId);
            _goNew.SetActive(false);

            // For a ticket gacha, if the user holds at least one ticket, the single price shows
            // item 20000003 and "ｘ1"; otherwise it shows the gacha's own item with the price set
            // above.
            if (gachaData.isTicket && SimParamManager.jsonHome.userParam.ticket > 0) {
                _sprSingleIcon.spriteName = "spr_icon_" + SimItemUtil.GetItemPostFixMini(20000003);
                _labelSingleGachaPrice.text = "ｘ1";
            } else {
                _sprSingleIcon.spriteName = "spr_icon_" + SimItemUtil.GetItemPostFixMini(gachaData.itemId);
            }

            // Type 3 uses a fixed campaign tab; types 2 and 4 use a chapter tab with "_lock" added
            // when closed, so chapter 5 locked gives "btn_gacha_tab_05_lock"; every other type
            // hides the tab.
            switch(gachaData.gachaType) {
                case 3: // エクストラ
                    _spriteCampain.gameObject.SetActive(true);
                    _spriteCampain.spriteName = "btn_gacha_tab_campaign";
                    break;
                case 2: // スペシャル
                case 4: // 期間限定
                    _spriteCampain.gameObject.SetActive(true);
                    _spriteCampain.spriteName = "btn_gacha_tab_{0:d2}{1}".FormatString(SimGachaUtil.GetChapterNo(lineupId), isOpen ? string.Empty : "_lock");
                    break;
                default: // 通常
                    _spriteCampain.gameObject.SetActive(false);
                    break; 
            }
            // Must run after the color reset above, because it may turn prices green.
            SetupEventDisCount(gachaData);
        }
        
         /// <summary>
        /// イベント割引の設定
        /// </summary>
        private void SetupEventDisCount(SimJsonGachaData gachaData) {
            // Everything is hidden first, then only the parts the data asks for are turned back
            // on.
            _goInfoBar.SetActive(false);
            _goMultiInfoBalloon.SetActive(false);
            _goSigleInfoBalloon.SetActive(false);
            
            // The info bar appears whenever advertise differs from the empty string.
            if (gachaData.advertise != string.Empty) {
                _goInfoBar.SetActive(true);
                _labelInfoBar.text = gachaData.advertise;
            }                

            // A multi discount shows its balloon, turns the multi price green and writes
            // discountMultiNum into every balloon label.
            if (gachaData.discountMulti) {
                _goMultiInfoBalloon.SetActive(true);
                _labelMultiGachaPrice.color = new Color32(0, 255, 0, 255);
                foreach (var t in _labelMultiInfoBalloon) {
                    t.text = gachaData.discountMultiNum;
                }
            }

            // Same as the multi case, for the single pull.
            if (gachaData.discountSingle) {
                _goSigleInfoBalloon.SetActive(true);
                _labelSingleGachaPrice.color = new Color32(0, 255, 0, 255);
                foreach (var t in _labelSigleInfoBalloon) {
                    t.text = gachaData.discountSingleNum;
                }
            }
        }
	}
}
