/*
 * Drives one orb icon. Setup loads base and level data through SimBaseDataUtil and fills the
 * frame, textures and labels, or hides everything when no base data exists. Each show flag stores
 * state and toggles a child object. The NEW sprite is enabled only while showLack,
 * showGenerateNone and showRecipeNone are all off, so those setters reassign isNew to recompute
 * it. updateColor_ greys the type label for lack and otherwise marks max level, and Update pulses
 * the NEW sprite alpha every frame.
 */
using System;
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// 錬金オーブアイコン.
	/// </summary>
	public class SimUIOrbIcon : MonoBehaviour
	{
		/// <summary>
		/// Shown as a number on the icon; 0 or less hides it, as updateSelection_ checks.
		/// </summary>
		private int selection_;				///< 選択順数値
		private bool isNew_;				///< NEWフラグ
		private SimJsonOrbData orbData_;		///< オーブデータ
		private SimJsonOrbBaseData orbBaseData_;		///< オーブ基本データ
		private SimJsonOrbLevelBaseData orbLevelBaseData_;		///< オーブレベル毎の基礎データ.
		private bool showPossession_;		///< 所持数表示.
		private bool showLack_;			///< レシピ達成不足表示.(未配置).
		private bool showGenerateNone_;	///< 未入手.
		private bool showRecipeNone_;	///< レシピ未開.

		[SerializeField]
		private SimUITextureLoader _texBase = null;
		[SerializeField]
		private SimUITextureLoader _texMonster = null;
		[SerializeField]
		private UISprite _spriteFrame = null;
		[SerializeField]
		private UISprite _spriteNew = null;
		[SerializeField]
		private UILabel _labelSelection = null;
		[SerializeField]
		private UISprite _spriteSelection = null;
		[SerializeField]
		private SimUIButton _button = null;
		[SerializeField]
		private UILabel _labelType = null;
		[SerializeField]
		private UILabel[] _labelLevel = null;
		[SerializeField]
		private UILabel _labelPossession = null;

		[SerializeField]
		private GameObject _goType = null;
        [SerializeField]
        private GameObject _goLevel = null;
		[SerializeField]
		private GameObject _goPossession = null;
		[SerializeField]
		private GameObject _goLack = null;
		[SerializeField]
		private GameObject _goGenerateNone = null;
		[SerializeField]
		private GameObject _goRecipeNone = null;
		
		[SerializeField]
		private UISprite _spriteMax = null;

        /// <summary>
        /// NEW pulse settings: alpha rises from AlphaMinNew to AlphaMaxNew over AlphaRangeNew of
        /// SysTime.realtimeSinceStartup and falls back over the same span.
        /// </summary>
        private float AlphaRangeNew = 0.8f;
        private float AlphaMinNew = 0.1f;
        private float AlphaMaxNew = 1.0f;

		/// <summary>
		/// Both default to on, and Setup resets both to true.
		/// </summary>
		private bool showLevel_ = true;
		private bool showType_ = true;

		/// <summary>
		/// ボタンコンポーネント.
		/// </summary>
		public SimUIButton button
		{
			get {
				return _button;
			}
		}
		/// <summary>
		/// 選択順数値.
		/// </summary>
		/// <value>0:未選択.</value>
		public int selection
		{
			get {
				return selection_;
			}
			set {
				selection_ = value;
				updateSelection_();
			}
		}
		/// <summary>
		/// NEWフラグ.
		/// </summary>
		/// <value><c>true</c> if new; otherwise, <c>false</c>.</value>
		public bool isNew
		{
			get {
				return isNew_;
			}
			set {
				isNew_ = value;
				// NEW stays hidden under any overlay even when the flag is set; the flag itself is
				// kept, so clearing the overlay shows it again.
				_spriteNew.enabled = (value && !showLack && !showGenerateNone && !showRecipeNone);
			}
		}
		/// <summary>
		/// オーブデータ.
		/// </summary>
		/// <value>オーブデータ.</value>
		public SimJsonOrbData orbData
		{
			get {
				return orbData_;
			}
		}
		/// <summary>
		/// オーブ基本データ.
		/// </summary>
		/// <value>オーブ基本データ.</value>
		public SimJsonOrbBaseData orbBaseData
		{
			get {
				return orbBaseData_;
			}
		}
		/// <summary>
		/// オーブ強化基本データ.
		/// </summary>
		/// <value>オーブ強化基本データ.</value>
		public SimJsonOrbLevelBaseData orbLevelBaseData
		{
			get {
				return orbLevelBaseData_;
			}
		}
		/// <summary>
		/// ユニークID.
		/// </summary>
		public int uniqueId
		{
			get	{
				// 0 when no orb data is set, for example after Setup by id alone.
				return (orbData_ != null) ? (int)orbData_.uniqueId : 0;
			}
		}
		/// <summary>
		/// レベル.
		/// </summary>
		public int level
		{
			set {
                foreach (var l in _labelLevel)
                {
                    // Writes the same text to every level label, for example 12 gives Lv12; the
                    // property has no getter.
                    l.text = "Lv" + value.ToString();
                }
			}
		}
		/// <summary>
		/// 所持数.
		/// </summary>
		public int possession
		{
			set {
				_labelPossession.text = value.ToString();
				// Zero or negative counts show in red.
				_labelPossession.color = ((value <= 0) ? Color.red : Color.white);
			}
		}

		/// <summary>
		/// レベル表示.
		/// </summary>
		public bool showLevel
		{
			get {
				return showLevel_;
			}
			set {
				showLevel_ = value;
				_goLevel.SetActive(value);
			}
		}

		/// <summary>
		/// タイプ表示.
		/// </summary>
		public bool showType
		{
			get {
				return showType_;
			}
			set {
				showType_ = value;
				_goType.SetActive(value);
			}
		}

		/// <summary>
		/// 所持数表示.
		/// </summary>
		public bool showPossession
		{
			get {
				return showPossession_;
			}
			set {
				showPossession_ = value;
				_goPossession.SetActive(value);
			}
		}
		
		/// <summary>
		/// レシピ達成不足表示.(未配置).
		/// </summary>
		public bool showLack
		{
			get {
				return showLack_;
			}
			set {
				showLack_ = value;
				_goLack.SetActive(value);
				// Lack changes the type label colour and hides NEW, so both are refreshed here.
				updateColor_();
				isNew = isNew; // showLackの変更を考慮するため再設定.
			}
		}
		
		/// <summary>
		/// 未入手表示.
		/// </summary>
		public bool showGenerateNone
		{
			get {
				return showGenerateNone_;
			}
			set {
				showGenerateNone_ = value;
				_goGenerateNone.SetActive(value);
				isNew = isNew; // showGenerateNoneの変更を考慮するため再設定.
			}
		}
		
		/// <summary>
		/// レシピ未開表示.
		/// </summary>
		public bool showRecipeNone
		{
			get {
				return showRecipeNone_;
			}
			set {
				showRecipeNone_ = value;
				_goRecipeNone.SetActive(value);
				isNew = isNew; // showRecipeNoneの変更を考慮するため再設定.
			}
		}

		/// <summary>
		/// 初期化処理.
		/// </summary>
		public void Initialize()
		{
			// Uses the setters so the selection and NEW sprites are updated, not just the fields.
			selection = 0;
			isNew = false;
			button.isEnable = button.isDisplay = true;
			button.isDim = false;
		}
		
		/// <summary>
		/// アイコンのセットアップ.
		/// </summary>
		/// <param name="orbData">オーブデータ.</param>
		public void Setup(SimJsonOrbData orbData)
		{
			// A null orb sets up an empty icon with id 0 and level 1.
			int id = (orbData != null) ? orbData.id : 0;
			int level = (orbData != null) ? orbData.level : 1;

			Setup(id, level);
			
			// Assigned after Setup(id, level), which clears orbData_; updateColor_ then runs again
			// so the max-level check sees it.
			orbData_ = orbData;
			updateColor_();
		}
		
		/// <summary>
		/// アイコンのセットアップ.
		/// </summary>
		/// <param name="orbId">オーブID.</param>
		/// <param name="level">レベル.</param>
		public void Setup(int orbId, int level = 1)
		{
			// Flags are reset on the fields, bypassing the setters; the branches below apply them
			// to the objects.
			orbData_ = null;
			orbBaseData_ = SimBaseDataUtil.GetOrbBaseData(orbId);
			orbLevelBaseData_ = SimBaseDataUtil.GetLevelBaseData(orbBaseData_, level);
			showLevel_ = true;
			showType_ = true;
			showPossession_ = false;
			showLack_ = false;
			showGenerateNone_ = false;
			showRecipeNone_ = false;
			
			// No base data for the id: every visual part is hidden and the type label cleared.
			if (orbBaseData_ == null)
			{
				_spriteFrame.enabled = false;
				_texBase.gameObject.SetActive(false);
				_texMonster.gameObject.SetActive(false);
				_spriteNew.gameObject.SetActive(false);
				_labelType.text = string.Empty;
				_goType.SetActive(false);
                _goLevel.SetActive(false);
				_goPossession.SetActive(false);
				_goLack.SetActive(false);
				_goGenerateNone.SetActive(false);
				_goRecipeNone.SetActive(false);
			}
			else
			{
				_spriteFrame.enabled = true;
				_texBase.gameObject.SetActive(true);
				_texMonster.gameObject.SetActive(true);
				_spriteNew.gameObject.SetActive(true);
   	            _spriteSelection.gameObject.SetActive(true);
	            _labelSelection.gameObject.SetActive(true);
				// Rarity is formatted to two digits, so rarity 3 gives suffix 03; the monster
				// texture id is zero-padded to seven digits.
				_spriteFrame.spriteName = "spr_icon_orb_frame_" + orbBaseData_.rarity.ToString ("D2");
				_texBase.filename 
					= "Assets/DLC/2DTextures/Monster_Icon_Default/spr_icon_monster_base_" + orbBaseData_.rarity.ToString ("D2") + ".png";
				_texMonster.filename 
					= string.Format ("Assets/DLC/2DTextures/Monster_Icon/mo_{0:D7}.png", SimItemUtil.GetItemBaseId(orbBaseData_.id));
				// Re-applies NEW now that the overlay flags are cleared, so an earlier NEW flag
				// shows again.
				isNew = isNew_;
				_labelType.text = SetTypeName (orbBaseData_.parts);
				this.level = level;
				_goType.SetActive (showLevel_);
                _goLevel.SetActive (showType_);
				_goPossession.SetActive (showPossession_);
				// Goes through the setter so updateColor_ and the NEW refresh run with lack
				// cleared.
				showLack = showLack_;
				_goGenerateNone.SetActive (false);
				_goRecipeNone.SetActive (false);
			}
			
			// Runs on both branches so the selection display matches selection_ after any setup.
			updateSelection_();
		}
		
		/// <summary>
		/// 削除アイコンセットアップ.
		/// </summary>
		public void SetupRemove(int type)
		{
			// Placeholder data: only parts and a rarity of 6 are set, and uniqueId is 0.
			orbData_ = new SimJsonOrbData();
			orbBaseData_ = new SimJsonOrbBaseData();
			orbLevelBaseData_ = new SimJsonOrbLevelBaseData();
			orbBaseData_.parts = type;
			orbBaseData_.rarity = 6;
			
			orbData_.uniqueId = 0;
			_spriteFrame.enabled = false;
			_texBase.enabled = false;
			_spriteNew.gameObject.SetActive(false);
			showLevel = true;
			showType = true;
			showPossession = true;
			showLack = false;
			showGenerateNone = false;

			level = 1;
			_labelType.text = string.Empty;
			_labelPossession.text = string.Empty;
			isNew = false;
			// Set on the field and then applied by updateSelection_, giving no selection display.
			selection_ = 0;
			updateSelection_();
			updateColor_();
		}
		
		/// <summary>
		/// レベルカラーを黒色にする.
		/// </summary>
		public void SetLevelColorBlack()
		{
			// Only the type label is greyed, with the same grey updateColor_ uses for lack; level
			// labels keep their colour.
			_labelType.color = new Color32(100, 100, 100, 255) ;
		}
		
		/// <summary>
		/// 選択順数値更新.
		/// </summary>
		private void updateSelection_()
		{
			// A selection of 2 shows 2; 0 or less hides both sprite and label.
			if (selection_ <= 0) {
				_spriteSelection.enabled = false;
				_labelSelection.enabled = false;
			} else {
				_spriteSelection.enabled = true;
				_labelSelection.enabled = true;
				_labelSelection.text = selection_.ToString();
			}
		}
		
		/// <summary>
		/// 武器種原器.
		/// </summary>
		/// <returns>種別表示用文字列</returns>
		/// <param name="type">Type.</param>
		private string SetTypeName(int type)
		{
            // Each known gear type fills the common_use text with the matching part name.
            switch (type)
            {
				case GameDef.GEAR_TYPE_ALL:
					return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("gear_all")
					});
                case GameDef.GEAR_TYPE_G_HEAD:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("gear_head")
					});
                case GameDef.GEAR_TYPE_G_BODY:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("gear_body")
					});
                case GameDef.GEAR_TYPE_G_ARM:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("gear_arm")
					});
                case GameDef.GEAR_TYPE_W_ALL:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("gear_weapon")   
					});
                case GameDef.GEAR_TYPE_W_L_SWORD:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("weapon_sword")
					});
                case GameDef.GEAR_TYPE_W_LANCE:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("weapon_lance")
					});
                case GameDef.GEAR_TYPE_W_HAMMER:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("weapon_hammer")
					});
                case GameDef.GEAR_TYPE_W_T_SWORD:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("weapon_dagger")
					});
                case GameDef.GEAR_TYPE_W_BOW:
                    return SysTextData.GetText("common_use", new string[] {
						SysTextData.GetText ("weapon_bow")
					});
				//空の場合は、種別の表示は行わない
                default:	
                    // Unknown types hide the type label object and return empty text.
                    _labelType.gameObject.SetActive(false);
                    return string.Empty;
            }
		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			// Runs every frame, even while the NEW sprite is disabled.
			updateNew_();
		}
		
		/// <summary>
		/// NEW表示更新.
		/// </summary>
		private void updateNew_()
		{
			// Triangle wave with period 1.6: f is time modulo 1.6, folded above 0.8 so it rises
			// and then falls. At time 2.0, f is 0.4 and alpha is 0.9 times 0.5 plus 0.1, giving
			// 0.55. At time 2.8, f is 1.2 and folds to 0.4, also 0.55. Alpha peaks at 1.0 when f
			// is 0.8.
			float f = SysTime.realtimeSinceStartup / (AlphaRangeNew * 2.0f);
			f = SysTime.realtimeSinceStartup - (int)f * (AlphaRangeNew * 2.0f);
			
			if (f > AlphaRangeNew)
			{
				f = 2.0f * AlphaRangeNew - f;
			}
			
			float a = (AlphaMaxNew - AlphaMinNew) * (f / AlphaRangeNew) + AlphaMinNew;
			
			// Only alpha changes; the sprite colour channels are kept.
			Color c = _spriteNew.color;
			c.a = a;
			_spriteNew.color = c;
		}
		
		/// <summary>
		/// 文字色更新.
		/// </summary>
		private void updateColor_()
		{
			// Lack greys the type label and leaves the level label colours and MAX sprite as they
			// were.
			if (showLack_) {
				_labelType.color = new Color32 (100, 100, 100, 255);
			} else {		
				_labelType.color = new Color32 (255, 255, 255, 255);
				SetLevelLabel();
			}
		}

		private void SetLevelLabel()
		{
			//まずはテキストを通常色に
			foreach (var l in _labelLevel)
			{
				l.color = new Color32(255, 255, 255, 255);
			}
			// White labels and a hidden MAX come first, so without orb or base data (Setup by id
			// alone) that plain look remains.
			_spriteMax.enabled = false;
			
			//レア度や、 現在のレベル情報がない場合は何もしない
			if(orbBaseData_ == null || orbData_ == null){return;}
			
			//MAXレベルの場合は色を変える
			if (orbData_.level >= orbBaseData_.level.Length)
			{
				// Reached when the owned level is at least the base data level array length, for
				// example level 10 with 10 entries; labels turn yellow and MAX shows.
				foreach (var l in _labelLevel)
				{
					l.color = new Color32(255, 244, 33, 255);
				}
				_spriteMax.enabled = true;
			}
		}
	}
}
