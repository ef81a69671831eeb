/*
 * Shows and edits the player's profile header. Setup fills the labels, level and rank bars, degree
 * and input fields from a SimJsonProfile. Update keeps the three text inputs within their length
 * limits whenever they are not being edited. Labels and UIInput fields are kept in pairs, and
 * saveUserName holds the last accepted name so an emptied name input can be restored. Setup hides
 * a stamp object and resets a timer; Update shows the stamp once more than 0.3 seconds have
 * passed.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation {
    /// <summary>
    /// プロフィール管理用.
    /// </summary>
    public class SimOptionProfileFront : MonoBehaviour {

        // インスペクターで設定する.
        [SerializeField] private UILabel _hunterRankNextExp;
        [SerializeField] private UISprite _nextHunterRankBar;
        [SerializeField] private UILabel _hunterLvNextExp;
        [SerializeField] private UISprite _nextHunterLvBar;
        [SerializeField] private UILabel _hunterLv;
        [SerializeField] private SimUIHunterRank _hunterRank;

        [SerializeField] private UILabel _userName;
        [SerializeField] private UIInput _userNameInput;

        [SerializeField] private UILabel _battleComment;
        [SerializeField] private UIInput _battleCommentInput;

        [SerializeField] private UILabel _txtComment;
        [SerializeField] private UIInput _txtCommentInput;

        [SerializeField] private SimUIButton _changeDegree;
        [SerializeField] private SimUIButton _changeFace;

        [SerializeField] private GameObject _stamp;

        [SerializeField] private SimUIHunterDegree _degree;
        /// <summary>
        /// When set before Setup, this replaces the degree carried in the profile.
        /// </summary>
        private SimJsonDegreeData degreeData_;

        /// <summary>
        /// Created by Setup from a prefab rather than bound in the inspector.
        /// </summary>
        SimUIButton mFacebookBtn;

        string saveTxtComment = string.Empty;
        string saveBattleComment = string.Empty;
        /// <summary>
        /// Last name shown in the label; Update puts it back when the name input is left empty.
        /// </summary>
        string saveUserName;

        public int nextLvExp
        {
            set 
            {
                // The text setters skip a missing label, while the bar and level setters below
                // have no such check.
                if (_hunterLvNextExp != null)
                {
                    //HunterLvが次のレベルアップまでに必要な経験値
                    _hunterLvNextExp.text = SysTextData.GetText("option_profile_exp", value.ToString());
                }
            }
        }

        public int nextRankExp
        {
            set 
            {
                if (_hunterRankNextExp != null)
                {
                    //HunterRankがランクアップまでに必要な狩人Pt
                    _hunterRankNextExp.text = value.ToString();
                }
            }
        }

        public string userName
        {
            // The getter reads the label without the null check the setter has.
            get { return _userName.text; }
            set 
            {
                if (_userName != null)
                {
                    //userNameをセットする
                    _userName.text = value.ToString();
                }
            }
        }

        public string battleComment
        {
            get { return _battleComment.text; }
            set
            {
                if (_battleComment != null)
                {
                    //バトルコメントをセットする
                    _battleComment.text = value.ToString();
                }
            }
        }

        public string txtComment
        {
            get { return _txtComment.text; }
            set
            {
                if (_txtComment != null)
                {
                    //プロフィールテキストをセットする
                    _txtComment.text = value.ToString();
                }
            }
        }

        public float expLvBar
        {
            // Clamped to 0..1; e.g. 1.3 fills the bar fully and -0.2 empties it.
            set { _nextHunterLvBar.fillAmount = Mathf.Clamp(value, 0f, 1f); }
        }

        public float expRankBar
        {
            set { _nextHunterRankBar.fillAmount = Mathf.Clamp(value, 0f, 1f); }
        }

        public int hunterLv
        {
            set { _hunterLv.text = value.ToString(); }
        }

        public SimUIButton buttonDegree
        {
            get { return _changeDegree; }
        }

        public SimJsonDegreeData degreeData { get { return degreeData_; } set { degreeData_ = value; } }

        public SimUIButton buttonChangeFace
        {
            get { return _changeFace; }
        }
                                            
        public SimUIButton facebookLogin
        {
            get { return mFacebookBtn; }
        }

        public void Setup(SimJsonProfile profileData)
        {
            nextRankExp = profileData.hunterPointNext;
            // Remaining experience; e.g. expNext 1500 and exp 1200 shows 300.
            nextLvExp = profileData.expNext - profileData.exp;

            // Also seeds saveUserName, so Update has a name to restore.
            userName = saveUserName =  profileData.userName;
            battleComment =  profileData.battleComment;
            txtComment = profileData.comment;

            if (_degree != null)
            { 
                // Prefers degreeData_ when a caller has set it.
                if (degreeData_ == null)
                {  
                    _degree.Setup(profileData.degree);
                }
                else
                {
                    _degree.Setup(degreeData_);
                }
            }

            // Level and bar fill come from total exp, not from expNext.
            SimPlayerLevelData levelData = SimPlayerLevelUtil.GetLevelData(profileData.exp);
            expLvBar = levelData.expRate;
            hunterLv = levelData.level;
           

            //アクティブ時のキャレットカラーを元にテキストの色をセット
            _txtComment.color = _txtCommentInput.activeTextColor;
            _userName.color = _userNameInput.activeTextColor;
            _battleComment.color = _battleCommentInput.activeTextColor;

            // Inputs are filled from the values just shown, so editing starts from the displayed
            // text.
            _userNameInput.value = userName.ToString();
            _userName.text = userName.ToString();

            _txtCommentInput.value = txtComment;
            _battleCommentInput.value = battleComment;

            if (_hunterRank != null)
            {
                _hunterRank.Setup(profileData.hunterRankId);
            }

            _stamp.SetActive(false);
            // Restarts the delay after which Update shows the stamp.
            timeCount = 0.0f;

            saveTxtComment = SysTextData.GetText("profile_comment_default");
            saveBattleComment = SysTextData.GetText("profile_battle_comment_default");

            // Guarded so repeated Setup calls add one login button, placed 360 units below this
            // object's origin.
            if(mFacebookBtn == null)
            {
                GameObject loginBtnObj = SysResourceLoader.Load("Assets/Sim Assets/Interfaces/Prefabs/Option/FacebookLoginButton.prefab").prefab;
                mFacebookBtn = loginBtnObj.InstantiateAsChild(gameObject.transform, new Vector3(0f, -360f)).GetComponent<SimUIButton>();
            }

        }
        float timeCount;
        private void Update()
        {

            // Acts only while the field is not focused, so text is adjusted after editing rather
            // than during it.
            if (!_userNameInput.isSelected)
            {
                // An emptied name falls back to the last saved name in both the input and the
                // label.
                if (_userNameInput.value.IsNullOrEmpty())
                {
                    _userName.text = saveUserName;
                    _userNameInput.value = saveUserName;
                }


                //8文字以上削るように（厳密には文字数制限は16文字）
                if (_userNameInput.value.Length > 8)
                {
                    // Example: a 10-character name keeps its first 8.
                    _userNameInput.value = _userNameInput.value.Substring(0, 8);
                }
                            
                // Stores the label text, which this method does not update from the trimmed input.
                saveUserName = _userName.text;
            }

            if (!_battleCommentInput.isSelected)
            {
                //8文字以上削るように（厳密には文字数制限は16文字）
                if (_battleCommentInput.value.Length > 8)
                {
                    _battleCommentInput.value = _battleCommentInput.value.Substring(0, 8);
                }
            }

            if (!_txtCommentInput.isSelected)
            {
                //24文字以上削るように（厳密には文字数制限は48文字）
                if (_txtCommentInput.value.Length > 24)
                {
                    _txtCommentInput.value = _txtCommentInput.value.Substring(0, 24);
                }
            }

            // Once the stamp is visible, the timer stops accumulating.
            if (_stamp.activeSelf == true)
            {
                return;
            }

            timeCount += Time.deltaTime;

            // The stamp appears on the first frame after 0.3 seconds have accumulated since Setup.
            if (timeCount > 0.3f)
            {
                _stamp.SetActive(true);
            }

        }

        // 編集中はプロフィールイベントを止めないとダイレクト入力するとイベントが発生してしまうため
        // 編集時はコライダーをfalseにして制御する.
        public void setInputCollider(bool isInput)
        {
            //コライダーの情報はUILabelのUnityで扱うColliderコンポーネントに情報が入ってる
            _userName.collider.enabled = isInput;
            _battleComment.collider.enabled = isInput;
            _txtComment.collider.enabled = isInput;
        }

        
        // ダイレクト入力されたら最大文字数を超えてないかチェック
        public void setInputShort()
        {
            // Unlike Update, this trims whether or not a field is selected, and copies each
            // trimmed value back to its label; fields within their limit are left unchanged.
            if(_userNameInput.value.Length > 8)
            {
                _userNameInput.value = _userNameInput.value.Substring(0, 8);
                _userName.text = _userNameInput.value;
            }
            if(_battleCommentInput.value.Length > 8)
            {
                _battleCommentInput.value = _battleCommentInput.value.Substring(0, 8);
                _battleComment.text = _battleCommentInput.value;
            }
            if(_txtCommentInput.value.Length > 24)
            {
                _txtCommentInput.value = _txtCommentInput.value.Substring(0, 24);
                _txtComment.text = _txtCommentInput.value;
            }
        }
    }
}
