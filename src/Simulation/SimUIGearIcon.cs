/*
 * Drives one Unity UI icon that shows a gear or monster item. The Setup overloads store game data,
 * getIconInfo_ loads master data, and setupCore_ sets the frame, base, attribute and equip
 * sprites, the monster texture and a material chosen by rarity, then hides the overlay labels.
 * Every frame, Update calls updateLabel_, which cycles through the labels chosen with showLabel
 * using the real-time clock, so icons with the same label set change labels together. updateNew_
 * pulses the new badge from the clock value that updateLabel_ stored. The flag properties save the
 * value and switch their widget at once, and Initialize resets them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ギア用UIアイコン
	/// </summary>
	public class SimUIGearIcon : MonoBehaviour {

		/// <summary>
		/// Each chosen label is shown for CountTime seconds, with an AlphaRange fade at both ends:
		/// 0.15 s in, 2.7 s fully visible, 0.15 s out.
		/// </summary>
		float CountTime = 3.0f;
		float AlphaRange = 0.15f;

		/// <summary>
		/// These drive the triangle wave in updateNew_: it rises for 0.8 s and falls for 0.8 s,
		/// moving alpha between 0.1 and 1.0.
		/// </summary>
		float AlphaRangeNew = 0.8f;
		float AlphaMinNew = 0.1f;
		float AlphaMaxNew = 1.0f;

		/// <summary>
		/// 表示ラベル種別
		/// </summary>
		[Flags]
		public enum IconLabel
		{
			None = 0,					// 無し
			Level = 1 << 1,				// レベル
			HP = 1 << 2,				// HP
			Power = 1 << 3,				// 攻撃力
			Critical = 1 << 4,			// 会心
			Rarity = 1 << 5,			// レア度
			AttributeAttack = 1 << 6,	// 属性（攻撃）
			AttributeDefence  = 1 << 7,	// 属性（防御）
			Arousal = 1 << 8,			// 覚醒
			Classes = 1 << 9,			// クラス
			Family = 1 << 10,			// ファミリ
			Gold = 1 << 11,				// 所持金
			HunterMedal = 1 << 12,		// ハンターメダル
			/// <summary>
			/// Bits start at 1 &lt;&lt; 1, so Min is 2. The showLabel setter walks from Min to Max
			/// by doubling, so a new label needs the next free bit, and Max must move to it, or the
			/// cycle will never show it.
			/// </summary>
			Min = Level,				// 最小
			Max = HunterMedal,			// 最大
		}

		/// <summary>
		/// The rewardIcon setter shows the Rainbow and Silver values on _goReward and the Get
		/// variants on _goRewardGet. None hides both.
		/// </summary>
		public enum RewardIcon
		{
			None,					// なし
			RewardRainbow,			// 豪華報酬
			RewardGetRainbow,		// 豪華報酬取得済み
			RewardSilver,			// 打ち止し報酬
			RewardGetSilver,		// 打ち止し報酬取得済み
		}

		/// <summary>
		/// SetLackLabel maps each value to its own text key.
		/// </summary>
		public enum LackLabel
		{
			Sacrifice,	// 素材不足
			Level,		// レベル不足
			Awake,		// 覚醒度不足
		}

		/// <summary>
		/// アイコン情報
		/// </summary>
		class IconInfo
		{
			/// <summary>
			/// getIconInfo_ uses -1 in attribute for gears and in type for monsters. setupCore_
			/// hides the attribute or equip sprite when the value is negative.
			/// </summary>
			public int rarity;	// レア度
			public int commonId;// 共通ID
			public int attribute;	// 属性
			public int type;		// 装備種別
			public int affectId;
		}

		/// <summary>
		/// 表示ラベル初期化用種別リスト
		/// </summary>
		List <IconLabel> showLabels_ = new List<IconLabel>();
		/// <summary>
		/// 新規か返す
		/// </summary>
		bool isNew_;
		/// <summary>
		/// 装備中か返す
		/// </summary>
		bool isEquip_;
		/// <summary>
		/// お気に入りか返す
		/// </summary>
		bool isFavorite_;
		/// <summary>
		/// 素材不足か返す
		/// </summary>
		bool isLack_;
		/// <summary>
		/// 強化ベースか返す
		/// </summary>
		bool isBase_;
		/// <summary>
		/// オーブ表示中か返す
		/// </summary>
		bool isOrb_;
		/// <summary>
		/// レベル
		/// </summary>
		int level_;
		/// <summary>
		/// 秘密中か返す
		/// </summary>
		bool isSecret_;
		/// <summary>
		/// 表示ラベル初期化フラグ
		/// </summary>
		IconLabel showLabel_;
		/// <summary>
		/// 現在表示中のラベル種別
		/// </summary>
		IconLabel currentLabel_;
		/// <summary>
		/// 現在のカウンタ
		/// </summary>
		float counter_;
		/// <summary>
		/// セレクション
		/// </summary>
		int selection_;
		/// <summary>
		/// ゲームデータ
		/// </summary>
		SimJsonGearData gearData_;
		/// <summary>
		/// マスターデータ
		/// </summary>
		SimJsonGearBaseData gearBaseData_;
		/// <summary>
		/// マスターデータ
		/// </summary>
		SimJsonMonsterBaseData monsterBaseData_;
		/// <summary>
		/// 表示情報
		/// </summary>
		IconInfo iconInfo_;
		/// <summary>
		/// Attribute Attack
		/// </summary>
		int attributeAttackId_;
		/// <summary>
		/// Attribute Attack
		/// </summary>
		int attributeAttackNum_;
		/// <summary>
		/// Attribute Defence
		/// </summary>
		int attributeDefenceId_;
		/// <summary>
		/// Attribute Defence
		/// </summary>
		int attributeDefenceNum_;
		/// <summary>
		/// レア報酬表示
		/// </summary>
		RewardIcon rewardIcon_;

		[SerializeField] UISprite _spriteBase;
		[SerializeField] UISprite _spriteFrame;
		[SerializeField] UISprite _spriteAttrinbute;
		[SerializeField] UISprite _spriteNew;
		[SerializeField] UISprite _spriteEquip;
		[SerializeField] UITexture _texMonster;
		[SerializeField] SimUITextureLoader _texLoaderMonster;
		[SerializeField] UILabel _labelNumber;
		[SerializeField] UILabel _labelWord;
		[SerializeField] SimUIButton _button;
		[SerializeField] UILabel _labelSelection;
		[SerializeField] UISprite _spriteSelection;
		[SerializeField] UISprite _spriteEquipMark;
		[SerializeField] UILabel _labelAttributeSmall;
		[SerializeField] UISprite _spriteAttributeSmall;
		[SerializeField] UISprite _spriteAwake;
		[SerializeField] UISprite _spriteMax;
		[SerializeField] GameObject _objectFavorite;
		[SerializeField] UISprite _spriteEquipTarget;
		[SerializeField] UISprite _spriteEquipBG;
		[SerializeField] GameObject _goReward;
		[SerializeField] GameObject _goRewardGet;
		[SerializeField] UISprite _spriteReward;
		[SerializeField] UISprite _spriteRewardGet;
		[SerializeField] GameObject _objectLack;
		[SerializeField] GameObject _objectStrengthBase;
		[SerializeField] UISprite _spriteGoldMedal;
		[SerializeField] UILabel _labelWordGoldMedal;
		/// <summary>
		/// Items with rarity 5 or less use _materialUnder5. Higher rarities use _materialOver6 and
		/// also turn on the _texEffectOver6 overlay.
		/// </summary>
		[SerializeField] Material _materialUnder5;
		[SerializeField] Material _materialOver6;
		[SerializeField] SimUITextureLoader _texEffectOver6;
		[SerializeField] UILabel _labelLack;
		[SerializeField] GameObject _goOrb;
		/// <summary>
		/// setOrbDisplay indexes these by position in gearData.orb.
		/// </summary>
		[SerializeField] UISprite[] _orbSprite;

		/// <summary>
		/// ボタン
		/// </summary>
		public SimUIButton button {
			get { return _button; }
		}
		/// <summary>
		/// セレクション
		/// </summary>
		public int selection {
			get { return selection_; }
			// A value of 0 or less hides the selection sprite and number. A positive value shows
			// the number itself.
			set {
				selection_ = value;
				updateSelection_();
			}
		}
		/// <summary>
		/// 新規か返す
		/// </summary>
		public bool isNew {
			get { return isNew_; }
			// Only visibility is set here. The badge's alpha is animated every frame by
			// updateNew_.
			set {
				isNew_ = value;
				_spriteNew.enabled = value;
			}
		}
		/// <summary>
		/// 装備中か返す
		/// </summary>
		public bool isEquip {
			get { return isEquip_; }
			set {
				isEquip_ = value;
				_spriteEquipMark.enabled = value;
			}
		}
		/// <summary>
		/// お気に入りか返す
		/// </summary>
		public bool isFavorite {
			get { return isFavorite_; }
			set
			{
				isFavorite_ = value;
				_objectFavorite.SetActive(value);
			}
		}
		/// <summary>
		/// 素材不足か返す
		/// </summary>
		public bool isLack {
			get { return isLack_; }
			set
			{
				isLack_ = value;
				_objectLack.SetActive(value);
			}
		}
		/// <summary>
		/// 強化ベースか返す
		/// </summary>
		public bool isBase {
			get { return isBase_; }
			set
			{
				isBase_ = value;
				_objectStrengthBase.SetActive(value);
			}
		}
		/// <summary>
		/// オーブ表示中か返す
		/// </summary>
		public bool isOrb {
			get { return isOrb_; }
			set
			{
				isOrb_ = value;
				_goOrb.SetActive(value);
			}
		}
		/// <summary>
		/// ゲームデータ
		/// </summary>
		public SimJsonGearData gearData {
			get { return gearData_; }
		}
		/// <summary>
		/// マスターデータ
		/// </summary>
		public SimJsonGearBaseData gearBaseData {
			get { return gearBaseData_; }
		}
		/// <summary>
		/// マスターデータ
		/// </summary>
		public SimJsonMonsterBaseData monsterBaseData {
			get { return monsterBaseData_; }
		}
		/// <summary>
		/// レア報酬表示
		/// </summary>
		public RewardIcon rewardIcon {
			get { return rewardIcon_; }
			// A sprite name is assigned only for the four visible cases, so None keeps the last
			// name but hides both objects.
			set {
				rewardIcon_ = value;
				_goReward.SetActive(value == RewardIcon.RewardRainbow || value == RewardIcon.RewardSilver);
				_goRewardGet.SetActive(value == RewardIcon.RewardGetRainbow || value == RewardIcon.RewardGetSilver);
				switch (value) {
				case RewardIcon.RewardRainbow:	 _spriteReward.spriteName = "spr_icon_rainbow_gear"; break;
				case RewardIcon.RewardGetRainbow: _spriteRewardGet.spriteName = "spr_icon_rainbow_gear_get"; break;
				case RewardIcon.RewardSilver: _spriteReward.spriteName = "spr_icon_silver_gear"; break;
				case RewardIcon.RewardGetSilver: _spriteRewardGet.spriteName = "spr_icon_silver_gear_get"; break;
				}
			}
		}
		/// <summary>
		/// attributeAttackNum
		/// </summary>
		public int attributeAttackNum { get { return attributeAttackNum_; } }
		/// <summary>
		/// attributeDefenceNum
		/// </summary>
		public int attributeDefenceNum { get { return attributeDefenceNum_; } }
		/// <summary>
		/// 属性ID
		/// </summary>
		public int attributeId {
			// Monster data takes priority. For gear, weapons report the strongest attack attribute
			// and guards the strongest defence attribute. Any other case returns the same unset
			// value that setupCore_ stores when there is no gear data.
			get { 
				if (monsterBaseData != null) return monsterBaseData.property;
				if (gearData != null) {
					if (SimHunterUtil.IsWeapon(gearData.id)) return attributeAttackId_;
					if (SimHunterUtil.IsGuard(gearData.id)) return attributeDefenceId_;
				}
				return 6;//未設定状態
			}
		}
		/// <summary>
		/// 表示ラベル初期化フラグ
		/// </summary>
		public IconLabel showLabel {
			get { return showLabel_; }
			// The flags are expanded into showLabels_ in ascending bit order. For example,
			// Level|HP|Rarity becomes [Level, HP, Rarity], a 9-second cycle. updateLabel_ runs
			// right away so the change shows without waiting a frame.
			set {
				showLabel_ = value;
				showLabels_.Clear();
				// The loop ends when doubling passes Max, that is at 1 << 13.
				for (IconLabel target = IconLabel.Min; target <= IconLabel.Max; target = (IconLabel)((int)target << 1)) {
					if ((showLabel_ & target) != 0) showLabels_.Add(target);
				}
				updateLabel_();
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize() {
			// Setting showLabel to None empties the cycle list first, so no label is chosen while
			// the other flags are cleared. Most flags go through their setters, so their widgets
			// hide as well.
			showLabel = IconLabel.None;
			selection = 0;
			isNew = false;
			isEquip = false;
			isFavorite_ = false;
			isLack = false;
			isBase = false;
			isOrb = false;
			button.isEnable = button.isDisplay = true;
			button.isDim = false;
			rewardIcon = RewardIcon.None;
		}

		/// <summary>
		/// 入手したギアから情報を作成し表示。
		/// </summary>
		/// <param name="gearData">Gear.</param>
		public void Setup(SimJsonGearData gearData, bool isNew = false) {
			// gearData_ must be set before setupCore_, which reads it for attribute values and the
			// awake sprite. Clearing currentLabel_ afterwards makes the next updateLabel_ call
			// showCurrentLabel_ again, which turns back on the label widgets that setupCore_ hid
			// at its end.
			gearData_ = gearData;
			setupCore_(gearData.id, gearData.level, isNew, gearData.awakeCount > 0, false);
			setOrbDisplay(gearData);
			currentLabel_ = IconLabel.None;
		}
		/// <summary>
		/// 情報から作成し表示。
		/// </summary>
		public void Setup(int itemId, bool isSecret = false, int level = 1, bool isNew = false, bool awake = false) {
			//数字0の場合今はシークレットとして扱う
			if (itemId == 0) { SetupSecret(); return; }
			// Builds gear data from the id and level so the level, HP and similar labels have
			// values. Calling setOrbDisplay with no argument turns every orb off.
			gearData_ = SimGearLevelUtil.CreateGearData(itemId, level);
			setupCore_(itemId, level, isNew, awake, isSecret);
			setOrbDisplay();
			currentLabel_ = IconLabel.None;
		}
		/// <summary>
		/// シークレットモンスターのデータを設定
		/// </summary>
		public void SetupSecret() {
			// With isSecret_ set, showCurrentLabel_ hides all labels and returns early. The
			// texture switches to the secret image with no material.
			isSecret_ = true;
			_texLoaderMonster.filename = "Assets/DLC/2DTextures/Monster_Icon_Default/mo_secret.png";
			_texMonster.material = null;
			_spriteFrame.enabled = _spriteEquipMark.enabled = _spriteEquip.enabled = _spriteAttrinbute.enabled = 
				_spriteBase.enabled = _spriteFrame.enabled = 
					_labelNumber.enabled = _spriteAttributeSmall.enabled = _labelAttributeSmall.enabled = _labelWord.enabled = 
					_spriteNew.enabled = _spriteEquipBG.enabled = _spriteEquipTarget.enabled = _spriteAwake.enabled = 
					_labelWordGoldMedal.enabled = _spriteGoldMedal.enabled = false;
			updateSelection_();
		}
		/// <summary>
		/// 装備キャラのアイコンを設定する
		/// </summary>
		/// <param name="hunterNo"></param>
		public void SetupEquipHunter(int hunterNo) {
			// hunterNo values 0 to 2 choose a sprite. Any other value keeps the previous sprite
			// name but still shows both objects. setupCore_ hides these objects again, so call
			// this after Setup.
			_spriteEquipTarget.gameObject.SetActive(true);
			_spriteEquipBG.gameObject.SetActive(true);
			if (hunterNo == 0) {
				_spriteEquipTarget.spriteName = "spr_player";
			}
			else if (hunterNo == 1) {
				_spriteEquipTarget.spriteName = "spr_sub1";
			}
			else if (hunterNo == 2) {
				_spriteEquipTarget.spriteName = "spr_sub2";
			}
			_spriteEquipBG.spriteName = "slc_equip_bg_main";
		}
		/// <summary>
		/// ロックの中のラベルを変える
		/// </summary>
		public void SetLackLabel(LackLabel lackLabel) {
			// setupCore_ resets _labelLack to the sacrifice text, so a label set here before Setup
			// does not last.
			isLack = true;
			if (lackLabel == LackLabel.Sacrifice) {
				_labelLack.text = SysTextData.GetText("icon_lack_sacrifice");
			} else if (lackLabel == LackLabel.Level) {
				_labelLack.text = SysTextData.GetText("icon_lack_level");
			} else if (lackLabel == LackLabel.Awake) {
				_labelLack.text = SysTextData.GetText("icon_lack_awake");
			}
		}

		/// <summary>
		/// 情報から作成し表示。
		/// </summary>
		void setupCore_(int itemId, int level, bool isNew, bool awake, bool isSecret) {
			// getIconInfo_ also replaces gearBaseData_ and monsterBaseData_. When it returns null,
			// the method stops and the widgets keep their earlier state.
			isSecret_ = false;
			iconInfo_ = getIconInfo_(itemId);
			if (SysDebug.VerifyNotNull(iconInfo_, "Item Id {0} not found.", itemId) == false) { return; }
			_spriteFrame.enabled = _spriteAttrinbute.enabled = _spriteBase.enabled = _spriteFrame.enabled = true;
			// D2 pads the rarity to two digits, so rarity 6 selects "spr_icon_monster_frame_06".
			_spriteFrame.spriteName = "spr_icon_monster_frame_" + iconInfo_.rarity.ToString("D2");
			_spriteBase.spriteName = "spr_icon_monster_base_" + iconInfo_.rarity.ToString("D2");
			_spriteAwake.spriteName = "spr_icon_awake";
			_spriteAttrinbute.enabled = iconInfo_.attribute >= 0;
			if (_spriteAttrinbute.enabled) {
				_spriteAttrinbute.spriteName = "spr_attribute_" + SimIconUtil.GetAttributePostFix(iconInfo_.attribute);  
			} 
			_spriteEquip.enabled = iconInfo_.type >= 0;
			if (_spriteEquip.enabled) {
				_spriteEquip.spriteName = SimIconUtil.GetEquipIconName(iconInfo_.type, iconInfo_.affectId);
			} 
			if (isSecret) {
				_texLoaderMonster.filename = "Assets/DLC/2DTextures/Monster_Icon_Default/mo_secret.png";
			} else {
				// D7 pads commonId to seven digits, so 123 loads "mo_0000123.png".
				_texLoaderMonster.filename = string.Format("Assets/DLC/2DTextures/Monster_Icon/mo_{0:D7}.png", iconInfo_.commonId);
			}
			if (iconInfo_.rarity <= 5) {
				_texMonster.material = _materialUnder5;
				_texEffectOver6.filename = null;
				_texEffectOver6.gameObject.SetActive(false);
			} else {
				_texMonster.material = _materialOver6;
				// The effect overlay loads the same image file as the monster texture.
				_texEffectOver6.filename = _texLoaderMonster.filename;
				_texEffectOver6.gameObject.SetActive(true);
			}
			level_ = level;
			this.isNew = isNew;
			isEquip = isEquip;
			isFavorite = false;
			updateSelection_();
			counter_ = 0.0f;
			updateLabel_();
			if (gearData_ != null) {
				SimIconUtil.GetHighestAttributeAttack(gearData_, out attributeAttackId_, out attributeAttackNum_);
				SimIconUtil.GetHighestAttributeDefence(gearData_, out attributeDefenceId_, out attributeDefenceNum_);
				// The Length check guards the [1] index. An ultra second awake entry switches to
				// the alternate awake sprite.
				if (SimBaseDataUtil.GetBaseData(gearData_).awake.Length >= 2 && SimBaseDataUtil.GetBaseData(gearData_).awake[1].isUltra) {
					_spriteAwake.spriteName = "spr_icon_awake_02";
				}
			} else {
				// With no gear data, both attributes take the unset value with a count of 0.
				attributeAttackId_ = attributeDefenceId_ = 6;//未設定状態
				attributeAttackNum_ = attributeDefenceNum_ = 0;
			}
			if (_labelLack != null) {
				_labelLack.text = SysTextData.GetText("icon_lack_sacrifice");
			}
			// All label widgets are hidden after the updateLabel_ call above. They come back only
			// when showCurrentLabel_ runs again, which the Setup overloads force by clearing
			// currentLabel_.
			_labelNumber.enabled = _labelWord.enabled = _labelAttributeSmall.enabled = _labelWordGoldMedal.enabled = 
				_spriteAttributeSmall.enabled = false;
			_spriteAwake.enabled = awake;
			_spriteGoldMedal.enabled = false;
			_spriteEquipTarget.gameObject.SetActive(false);
			_spriteEquipBG.gameObject.SetActive(false);
		}
		/// <summary>
		/// 属性の設定
		/// </summary>
		void setAttribute_(int attributeId, int number) {
			// Only the sprite is hidden for an unattributed id; the number label is still shown.
			// Both colors are reset to opaque white, and setLabelAlpha_ then applies the current
			// fade.
			_spriteAttributeSmall.enabled = (attributeId != GameDef.ATTRIBUTE_UNATTRIBUTED);//未設定時は設定しない
			_spriteAttributeSmall.spriteName = "spr_attribute_{0}_s".FormatString(SimIconUtil.GetAttributePostFix(attributeId));
			_spriteAttributeSmall.color = new Color32(255, 255, 255, 255);
			_labelAttributeSmall.enabled = true;
			_labelAttributeSmall.text = number.ToString();
			_labelAttributeSmall.color = new Color32(255, 255, 255, 255);
		}
		/// <summary>
		/// オーブの表示
		/// </summary>
		/// <param name="gearData">ギアデータ</param>
		void setOrbDisplay(SimJsonGearData gearData = null) {
			// With no data, every orb is turned off and isOrb hides the orb group. With data, an
			// orb is on only when its uniqueId is positive, and isOrb is left unchanged.
			if (gearData == null) {
				foreach (var orb in _orbSprite) {
					orb.spriteName = "spr_orb_off";
					isOrb = false;
				}
				return;
			}
			int count = 0;
			foreach(var orb in gearData.orb){
				if (orb.uniqueId > 0){
					_orbSprite[count].spriteName = "spr_orb_on";
				} else {
					_orbSprite[count].spriteName = "spr_orb_off";
				}
				count++;
			}
		}
		/// <summary>
		/// フレーム更新。表示ラベル更新。
		/// </summary>
		void Update() {
			// updateLabel_ must run first because it refreshes counter_, which updateNew_ reads.
			updateLabel_();
			updateNew_();
		}
		/// <summary>
		/// 表示ラベル更新。
		/// </summary>
		void updateLabel_() {
			// Example with 3 labels, a 9 s cycle: at time 12.05, 12.05 / 9 = 1.34, truncated to 1,
			// leaves 3.05. Index = 1, so the second label, at 0.05 s into its slot, giving alpha
			// 0.05 / 0.15 = 0.33. With an empty list, None is shown at alpha 1.
			IconLabel currentLabel = IconLabel.None;
			float alpha = 1.0f;
			counter_ = SysTime.realtimeSinceStartup;
			if (showLabels_.Count > 0) {
				float counter = counter_ / (CountTime * showLabels_.Count);
				counter = counter_ - ((int)counter * (CountTime * showLabels_.Count));
				// 現在表示中のラベル番号を算出する。
				int index = (int)(counter / CountTime);
				// 表示経過時間を算出する。
				counter -= (index * CountTime);
				// フェードイン中であればラベルを透明にする。
				if (counter < AlphaRange) alpha = counter / AlphaRange;
				// フェードアウト中であればラベルを透明にする。
				if (counter >= CountTime - AlphaRange) alpha = (CountTime - counter) / AlphaRange;
				currentLabel = showLabels_[index];
			}
			// Label contents are rebuilt only when the label changes, but the alpha is applied
			// every frame for the fade.
			if (currentLabel_ != currentLabel) {
				showCurrentLabel_(currentLabel);
				currentLabel_ = currentLabel;
			}
			setLabelAlpha_(alpha);
		}
		/// <summary>
		/// 表示ラベル設定
		/// </summary>
		/// <param name="currentLabel">現在の表示ラベル</param>
		void showCurrentLabel_(IconLabel currentLabel) {
			// Every label widget is hidden first, so only the case below turns anything on. A
			// secret icon or an early return leaves them all hidden.
			_labelNumber.enabled = _labelWord.enabled = _labelAttributeSmall.enabled = _labelWordGoldMedal.enabled = 
				_spriteAttributeSmall.enabled = _spriteMax.enabled = _spriteGoldMedal.enabled = false;
			// シークレットの場合はここで終わる
			if (isSecret_) return;
			
			switch (currentLabel) {
			case IconLabel.Level:
				_labelWord.enabled = true;
				_labelWord.color = new Color32(255, 255, 255, 255);
				_labelWord.text = "Lv " + level_.ToString();
				// The level text is shown even without gear data. It turns yellow above the normal
				// level cap, and the Max sprite appears at or above the cap including
				// exceedLimitMax.
				if (gearData_ == null) return;
				if (gearData_.level > SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gearData_))) {
					_labelWord.color = new Color32(255, 244, 33, 255);
				}
				if (gearData_.level >= SimGearLevelUtil.getLimitLevelMax(SimBaseDataUtil.GetBaseData(gearData_), SimBaseDataUtil.GetBaseData(gearData_).exceedLimitMax)) {
					_spriteMax.enabled = true;
				}
				break;
			case IconLabel.HP:
				// Without gear data, HP, power and critical stay hidden.
				if (gearData_ == null) return;
				_labelNumber.enabled = true;
				_labelNumber.color = new Color32(255, 255, 255, 255);
				_labelNumber.text = string.Empty + gearData_.hp.ToString();
				break;
			case IconLabel.Power:
				if (gearData_ == null) return;
				_labelNumber.enabled = true;
				_labelNumber.color = new Color32(255, 255, 255, 255);
				_labelNumber.text = string.Empty + gearData_.power.ToString();
				break;
			case IconLabel.Critical:
				if (gearData_ == null) return;
				_labelNumber.enabled = true;
				_labelNumber.color = new Color32(255, 255, 255, 255);
				_labelNumber.text = gearData_.critical.ToString();
				break;
			case IconLabel.Rarity:
				_labelWord.enabled = true;
				_labelWord.color = new Color32(255, 255, 255, 255);
				// Uses the rarity stored by setupCore_, so it also works for monster icons.
				_labelWord.text = SysTextData.GetText("common_rarity", iconInfo_.rarity.ToString());
				break;
			case IconLabel.AttributeAttack:
				setAttribute_(attributeAttackId_, attributeAttackNum_);
				break;
			case IconLabel.AttributeDefence:
				setAttribute_(attributeDefenceId_, attributeDefenceNum_);
				break;
			case IconLabel.Arousal:
				_labelWord.enabled = true;
				_labelWord.color = new Color32(255, 255, 255, 255);
				// Shows awakeCount over the number of awake steps, which is Length - 1. For
				// example, Length 5 gives "2/4". An empty awake array shows "/0" instead of "/-1".
				if (gearData_ == null) return;
				_labelWord.text = gearData_.awakeCount.ToString() + "/" + (SimBaseDataUtil.GetBaseData(gearData_).awake.Length - 1).ToString();
				if(SimBaseDataUtil.GetBaseData(gearData_).awake.Length - 1 < 0){
					_labelWord.text = gearData_.awakeCount.ToString() + "/0";
				}
				break;
			case IconLabel.Classes:
				_labelWord.enabled = true;
				_labelWord.color = new Color32(255, 255, 255, 255);
				// Gear base data takes priority, and monster base data is used for monster icons.
				_labelWord.text = gearBaseData_ != null ? gearBaseData_.classisText : monsterBaseData_.classisText;
				break;
			case IconLabel.Family:
				_labelWord.enabled = true;
				_labelWord.color = new Color32(255, 255, 255, 255);
				_labelWord.text = gearBaseData_ != null ? gearBaseData_.familiaText : monsterBaseData_.familiaText;
				break;
			case IconLabel.Gold:
				// Gold uses a yellow label, while hunter medals use white.
				_labelWordGoldMedal.enabled = true;
				_labelWordGoldMedal.color = new Color32(255, 244, 33, 255);
				_labelWordGoldMedal.text = gearBaseData.price.ToString();
				_spriteGoldMedal.spriteName = "spr_icon_gold";
				_spriteGoldMedal.enabled = true;
				break;
			case IconLabel.HunterMedal:
				_labelWordGoldMedal.enabled = true;
				_labelWordGoldMedal.color = new Color32(255, 255, 255, 255);
				_labelWordGoldMedal.text = gearBaseData.medal.ToString();
				_spriteGoldMedal.spriteName = "spr_icon_huntermedal";
				_spriteGoldMedal.enabled = true;
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// 表示ラベルへのアルファ設定
		/// </summary>
		/// <param name="alpha">アルファ値</param>
		void setLabelAlpha_(float alpha) {
			// Only the alpha is replaced, so a yellow label stays yellow while it fades. Hidden
			// widgets are updated too and keep the alpha for when they reappear.
			Color color;
			color = _labelWord.color;		color.a = alpha;	_labelWord.color = color;
			color = _spriteMax.color;		color.a = alpha;	_spriteMax.color = color;
			color = _spriteAttributeSmall.color;	color.a = alpha;	_spriteAttributeSmall.color = color;
			color = _labelAttributeSmall.color;		color.a = alpha;	_labelAttributeSmall.color = color;
			color = _labelNumber.color;				color.a = alpha;	_labelNumber.color = color;
			color = _spriteGoldMedal.color;			color.a = alpha;	_spriteGoldMedal.color = color;
			color = _labelWordGoldMedal.color;		color.a = alpha;	_labelWordGoldMedal.color = color;
		}
		/// <summary>
		/// アルファ値を 0 〜 255 に変換。
		/// </summary>
		/// <returns>The alpha255.</returns>
		/// <param name="alpha">アルファ値</param>
		byte alpha255_(float alpha) {
			// Scales to 0–255 and rounds to the nearest value. For example, 0.5 gives 127.5 + 0.5,
			// truncated to 128.
			return (byte)((alpha * 255.0f) + 0.5f);
		}
		/// <summary>
		/// 新規アイコンのアルファを決める。
		/// </summary>
		void updateNew_() {
			// Folds the clock into a 1.6 s period and mirrors the second half. At counter_ = 2.0
			// the phase is 0.4, giving alpha 0.9 × 0.5 + 0.1 = 0.55. At 1.2 the phase 1.2 mirrors
			// to 0.4, giving the same 0.55.
			float counter = counter_ / (AlphaRangeNew * 2.0f);
			counter = counter_ - ((int)counter * (AlphaRangeNew * 2.0f));
			if (counter > AlphaRangeNew) counter = (2.0f * AlphaRangeNew) - counter;
			float alpha = (AlphaMaxNew - AlphaMinNew) * (counter / AlphaRangeNew) + AlphaMinNew;
			Color color = _spriteNew.color;
			color.a = alpha;
			_spriteNew.color = color;
		}
		/// <summary>
		/// アイコンID から情報を作成する。
		/// </summary>
		/// <returns>The icon info_.</returns>
		/// <param name="itemId">アイコンID</param>
		IconInfo getIconInfo_(int itemId) {
			// Fills gearBaseData_ and monsterBaseData_ as a side effect. A gear whose base data is
			// missing returns null with gearBaseData_ cleared, and any other item type returns
			// null without touching either field.
			var itemType = SimItemUtil.GetItemType(itemId);
			if (itemType == SimItemType.Gear) {
				gearBaseData_ = SimBaseDataUtil.GetGearBaseData(itemId);
				if (gearBaseData_ == null) return null;
				monsterBaseData_ = SimBaseDataUtil.GetMonsterBaseData(gearBaseData_.monsterId);
				return new IconInfo {
					rarity = gearBaseData_.rarity,
					commonId = SimItemUtil.GetItemBaseId(itemId),
					attribute = -1,
					type = gearBaseData_.type,
					affectId = gearBaseData.affectId
				};
			}
			if (itemType == SimItemType.Monster) {
				gearBaseData_ = null;
				monsterBaseData_ = SimBaseDataUtil.GetMonsterBaseData(itemId);
				if (monsterBaseData_ == null) return null;
				return new IconInfo {
					rarity = monsterBaseData_.rarity,
					commonId = SimItemUtil.GetItemBaseId(itemId),
					attribute = monsterBaseData_.property,
					type = -1
				};
			}
			return null;
		}
		/// <summary>
		/// セレクションテキストを変更。
		/// </summary>
		void updateSelection_() {
			// Shows the selection number only when it is positive.
			if (selection_ <= 0) {
				_spriteSelection.enabled = false;
				_labelSelection.enabled = false;
			} else {
				_spriteSelection.enabled = true;
				_labelSelection.enabled = true;
				_labelSelection.text = selection_.ToString();
			}
		}
	}
}
