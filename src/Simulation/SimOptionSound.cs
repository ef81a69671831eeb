/*
 * Ties the BGM and SE sliders to SysAudioPlayer's master volumes, switches the target frame rate
 * between 30 and 60, and highlights language choices. Start wires the handlers and sets the
 * initial selections from the current state. The handlers swap sprite names; the frame rate
 * handlers also apply the rate and store it under DefaultFrameRate, and OnDestroy saves
 * SysGlobalSaveData. LanguageSetBtn is exposed but not subscribed here.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    /// <summary>
    /// 音楽管理用.
    /// </summary>
    public class SimOptionSound : MonoBehaviour
    {
        // インスペクターで設定する.
        [SerializeField] UISlider BGMVolume;
        [SerializeField] UISlider SEVolume;

        [SerializeField] SimUIButton normalModeBtn_;
        [SerializeField] UISprite normalSprite_;

        [SerializeField] SimUIButton qualityModeBtn_;
        [SerializeField] UISprite qualitySprite_;

        [SerializeField] SimUIButton mLanguageEnglishBtn;
        [SerializeField] UISprite mLanguageEnglishSprite;

        [SerializeField] SimUIButton mLanguageFrenchBtn;
        [SerializeField] UISprite mLanguageFrenchSprite;

        [SerializeField] SimUIButton mLanguageSpanishBtn;
        [SerializeField] UISprite mLanguageSpanishSprite;

        [SerializeField] SimUIButton mLanguageJapaneseBtn;
        [SerializeField] UISprite mLanguageJapaneseSprite;

        [SerializeField] SimUIButton mLanguageSetBtn;
        [SerializeField] UISprite mLanguageSetSprite;

        public SimUIButton LanguageEnglishBtn { get { return mLanguageEnglishBtn; } }
        public SimUIButton LanguageFranchBtn { get { return mLanguageFrenchBtn; } }
        public SimUIButton LanguageSpanishBtn { get { return mLanguageSpanishBtn; } }
        public SimUIButton LanguageJapaneseBtn { get { return mLanguageJapaneseBtn; } }
        public SimUIButton LanguageSetBtn { get { return mLanguageSetBtn; } }

        void Start()
        {

            EventDelegate.Add(BGMVolume.onChange, onBGMVolumeChange);
            EventDelegate.Add(SEVolume.onChange, onSEVolumeChange);
            // Sliders start at the current master volumes, and from then on their values feed back
            // into SysAudioPlayer through the handlers.
            BGMVolume.value = SysAudioPlayer.BGMMasterVolume;
            SEVolume.value = SysAudioPlayer.SEMasterVolume;

            normalModeBtn_.onClick += onNormalMode;
            qualityModeBtn_.onClick += onQualityMode;

            // Only an exact 60 selects quality mode; any other rate, e.g. the default -1 or 45, is
            // replaced by 30 through onNormalMode, which also saves it.
            if (Application.targetFrameRate == 60)
            {
                onQualityMode(0);
            }
            else
            {
                onNormalMode(0);
            }

            mLanguageEnglishBtn.onClick += onLanguageBtn;
            mLanguageFrenchBtn.onClick += onLanguageBtn;
            mLanguageSpanishBtn.onClick += onLanguageBtn;
            mLanguageJapaneseBtn.onClick += onLanguageBtn;
            // These numbers are compared with (int)SysLanguageSetting.language, so each must equal
            // its language's value for the highlight to match.
            mLanguageEnglishBtn.buttonNo = 1;
            mLanguageFrenchBtn.buttonNo = 5;
            mLanguageSpanishBtn.buttonNo = 6;
            mLanguageJapaneseBtn.buttonNo = 0;
            // Highlights the current language; the set button starts grey because the choice
            // equals the current language.
            onLanguageBtn((int)SysLanguageSetting.language);

            // Japanese is hidden and French and Spanish are disabled after their handlers are
            // attached, leaving English as the only pressable language button here.
            mLanguageJapaneseBtn.gameObject.SetActive(false);
            mLanguageFrenchBtn.isEnable = false;
            mLanguageSpanishBtn.isEnable = false;
            
        }

        void OnDestroy() 
        {
            mLanguageEnglishBtn.onClick -= onLanguageBtn;
            mLanguageFrenchBtn.onClick -= onLanguageBtn;
            mLanguageSpanishBtn.onClick -= onLanguageBtn;
            mLanguageJapaneseBtn.onClick -= onLanguageBtn;

            // Persists global save data, including the DefaultFrameRate key written by the mode
            // handlers.
            SysGlobalSaveData.Save();
        }

        void onBGMVolumeChange() 
        {
            SysAudioPlayer.BGMMasterVolume = BGMVolume.value;
        }

        void onSEVolumeChange() 
        {
            SysAudioPlayer.SEMasterVolume = SEVolume.value;
        }

        void onNormalMode(int buttonNo)
        {
            normalSprite_.spriteName = "btn_option_notice_green";
            qualitySprite_.spriteName = "btn_option_notice_glay";
            // Applied immediately and stored so the choice can be read back under
            // DefaultFrameRate.
            Application.targetFrameRate = 30;
            SysGlobalSaveData.SetInt("DefaultFrameRate", 30);
        }

        void onQualityMode(int buttonNo)
        {
            qualitySprite_.spriteName = "btn_option_notice_green";
            normalSprite_.spriteName = "btn_option_notice_glay";
            Application.targetFrameRate = 60;
            SysGlobalSaveData.SetInt("DefaultFrameRate", 60);
        }

        void onLanguageBtn(int buttonNo)
        {
            mLanguageEnglishSprite.spriteName = buttonNo == 1 ? "btn_option_notice_green" : "btn_option_notice_glay";
            mLanguageFrenchSprite.spriteName = buttonNo == 5 ? "btn_option_notice_green" : "btn_option_notice_glay";
            mLanguageSpanishSprite.spriteName = buttonNo == 6 ? "btn_option_notice_green" : "btn_option_notice_glay";
            mLanguageJapaneseSprite.spriteName = buttonNo == 0 ? "btn_option_notice_green" : "btn_option_notice_glay";
            // The set button turns green when the pressed language differs from the current one;
            // e.g. pressing English (1) while the setting is 0 lights it, and pressing the current
            // language greys it.
            mLanguageSetSprite.spriteName = (int)SysLanguageSetting.language != buttonNo ? "btn_option_notice_green" : "btn_option_notice_glay";
        }
    }
}
