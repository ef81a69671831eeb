/*
 * Holds one pooled icon of a single kind (gear, monster, item, orb, soul or recipe) under this
 * object's transform and exposes its data as uniform integer values for sorting and filtering.
 * Each Create method or Setup first releases whatever icon is held and takes a new one from
 * SimObjectPool. It then records the icon's GameObject, button and item type, and shifts every
 * child UIWidget's depth by the stored depth. The getters switch on the recorded item type and
 * read the matching icon, so Gear and Monster both go through the gear icon field. A capsule can
 * wrap the held icon, hiding it until PlayCapsuleEffect shows it or OpenCapsule returns the
 * capsule to the pool.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// =========================
	// 汎用アイコンコンポーネント
	// =========================
	public class SimUICommonIcon : MonoBehaviour
	{
		// -----
		// publicメンバ
		// -----
		public SimUIButton button { get { return button_; } }
		public SimUIGearIcon gearIcon { get { return gearIcon_; } }
		public SimUIItemIcon itemIcon { get { return itemIcon_; } }
		public SimUIOrbIcon orbIcon { get { return orbIcon_; } }
		public SimUISoulIcon soulIcon { get { return soulIcon_; } }
		public SimUICapsuleIcon capsuleIcon { get { return capsuleIcon_; } }
		public SimUIRecipeIcon recipeIcon { get { return recipeIcon_; } }
		public SimItemType itemType { get { return itemType_; } }
		public SimJsonGachaQuestData gachaQuestData { get { return gachaQuestData_; } set { gachaQuestData_ = value; } }

		/// <summary>
		/// Changing depth shifts every child widget by the difference, not to the new value: going
		/// from 2 to 5 adds 3, so a widget at depth 10 becomes 13 and keeps its place relative to
		/// its siblings.
		/// </summary>
		public int depth {
			get { return depth_; }
			set {
				setupDepth_ (value - depth_);
				depth_ = value;
			}
		}

		// =========================
		// 深度設定。カプセルオブジェクトは無いため子限定
		// =========================
		private void setupDepth_ (int relative)
		{
			// A zero shift would walk the widget hierarchy for nothing, so it is skipped.
			if (relative == 0) {
				return;
			}
			// Passing true includes inactive children, so an icon hidden under a capsule gets the
			// same offset as the visible ones.
			foreach (var widget in GetComponentsInChildren<UIWidget>(true)) {
				widget.depth += relative;
			}
		}

		// =========================
		// 開放処理
		// =========================
		public void Release ()
		{
			// Returns every held icon, including a capsule, to the pool and resets the item type
			// to None; depth_ itself is kept, so the next create applies the same offset again.
			release_ ();
		}

		// =========================
		// Gear生成
		// =========================
		public SimUIGearIcon CreateGearIcon ()
		{
			// Releasing first takes the depth offset off current child widgets and returns the old
			// icon, so only one content icon is held after this create.
			release_ ();
			gearIcon_ = SimObjectPool.CreateGearIcon (transform);
			goIcon_ = gearIcon_.gameObject;
			button_ = gearIcon_.button;
			itemType_ = SimItemType.Gear;

			// The fresh pooled icon arrives without this component's offset; adding the full depth
			// here pairs with the subtraction in release_, so widgets that stay under this object
			// end with the same offset as before.
			setupDepth_(depth);

			return gearIcon_;
		}

		// =========================
		// Monster生成
		// =========================
		public SimUIGearIcon CreateMonsterIcon ()
		{	// Gearアイコン流用
			// Monster icons reuse the gear icon; only the recorded item type differs, and that
			// steers the getters to monsterBaseData instead of gearBaseData.
			var icon = CreateGearIcon ();
			itemType_ = SimItemType.Monster;

			return icon;
		}		

		// =========================
		// Item生成
		// =========================
		public SimUIItemIcon CreateItemIcon ()
		{
			release_ ();

			itemIcon_ = SimObjectPool.CreateItemIcon (transform);
			goIcon_ = itemIcon_.gameObject;
			button_ = itemIcon_.button;
			itemType_ = SimItemType.Item;

			setupDepth_(depth);

			return itemIcon_;
		}		

		// =========================
		// Orb生成
		// =========================
		public SimUIOrbIcon CreateOrbIcon ()
		{
			release_ ();
			orbIcon_ = SimObjectPool.CreateOrbIcon (transform);
			goIcon_ = orbIcon_.gameObject;
			button_ = orbIcon_.button;
			itemType_ = SimItemType.Orb;

			setupDepth_(depth);
			return orbIcon_;
		}
		
		// =========================
		// Soul生成
		// =========================
		public SimUISoulIcon CreateSoulIcon ()
		{
			release_ ();

			soulIcon_ = SimObjectPool.CreateSoulIcon (transform);
			goIcon_ = soulIcon_.gameObject;
			button_ = soulIcon_.button;
			itemType_ = SimItemType.Soul;

			setupDepth_(depth);

			return soulIcon_;
		}
		
		// =========================
		// 覚醒発動ジュエル生成
		// =========================
		public SimUIRecipeIcon CreateRecipeIcon ()
		{
			release_ ();

			recipeIcon_ = SimObjectPool.CreateRecipeIcon (transform);
			goIcon_ = recipeIcon_.gameObject;
			button_ = recipeIcon_.button;
			itemType_ = SimItemType.Recipe;

			setupDepth_(depth);

			return recipeIcon_;
		}
		
		// =========================
		// アイテム種別に依存しない作成関数
		// =========================
		public void Setup (int itemId, int level = 1)
		{
			// Unlike the Create methods, Setup also fills the icon with the item's data, and the
			// kind is chosen from the item id through SimItemUtil.GetItemType.
			release_ ();

			// アイテム種別から生成
			itemType_ = SimItemUtil.GetItemType (itemId);
			switch (itemType_) {
			case SimItemType.Gear:
			case SimItemType.Monster:
				gearIcon_ = SimObjectPool.CreateGearIcon (transform);
				goIcon_ = gearIcon_.gameObject;
				// Gear and Monster ids both build a gear icon; the level argument reaches only
				// gear and orb icons, and the remaining flags are passed as false.
				gearIcon_.Setup (itemId, false, level, false, false);
				button_ = gearIcon_.button;
				break;
			case SimItemType.Item:
				itemIcon_ = SimObjectPool.CreateItemIcon (transform);
				goIcon_ = itemIcon_.gameObject;
				itemIcon_.Setup (itemId);
				button_ = itemIcon_.button;
				break;
			case SimItemType.Orb:
				orbIcon_ = SimObjectPool.CreateOrbIcon (transform);
				goIcon_ = orbIcon_.gameObject;
				orbIcon_.Setup (itemId, level);
				button_ = orbIcon_.button;
				break;
			case SimItemType.Soul:
				soulIcon_ = SimObjectPool.CreateSoulIcon (transform);
				goIcon_ = soulIcon_.gameObject;
				soulIcon_.Setup (itemId);
				button_ = soulIcon_.button;
				break;
			case SimItemType.Recipe:
				recipeIcon_ = SimObjectPool.CreateRecipeIcon (transform);
				goIcon_ = recipeIcon_.gameObject;
				recipeIcon_.Setup (itemId);
				button_ = recipeIcon_.button;
				break;
			// An unknown type logs the id and returns with no icon held and without reapplying the
			// depth offset; itemType_ keeps the value GetItemType returned.
			default:
				SysDebug.LogError ("Unknown Item ID:" + itemId.ToString ());
				return;
			}

			setupDepth_(depth);
		}

		// =========================
		// カプセル生成
		// =========================
		public void CreateCapsule (int itemId)
		{	
			// Expects an icon to exist already, since goIcon_ is handed to the capsule and then
			// deactivated; the held icon is not released here.
			capsuleIcon_ = SimObjectPool.CreateCapsuleIcon (transform);
			capsuleIcon_.Setup (goIcon_, itemId);
			// Hiding it keeps the content out of view until PlayCapsuleEffect or OpenCapsule turns
			// it back on.
			goIcon_.SetActive (false);	// 表示をOffに

			capsuled_ = true;
		}

		// =========================
		// カプセル生成（GearSet用）
		// =========================
		public void CreateGearSetCapsule ()
		{	
			// The gear-set capsule gets no content icon, so a later PlayCapsuleEffect shows
			// goIcon_ only if one is already held.
			capsuleIcon_ = SimObjectPool.CreateCapsuleIcon (transform);
			capsuleIcon_.SetupGearSet ();

			capsuled_ = true;
		}
		
		// =========================
		// カプセルエフェクト開始
		// =========================
		public void PlayCapsuleEffect (bool immediate = false)
		{
			// Both a capsule and the capsuled flag are needed; once played the flag is cleared, so
			// a second call does nothing even though the capsule object remains.
			if (capsuleIcon_ == null) {
				return;
			}
			if (!capsuled_) {
				return;
			}

			if (goIcon_ != null) {
				// 表示をOnに
				goIcon_.SetActive (true);
			}

			capsuleIcon_.PlayEffect (immediate);
		
			// 有効のままだと、アイコン生成元で再生される可能性があるため、
			// 再生開始と同時にカプセル済みフラグは外しておく
			capsuled_ = false;
		}

		// =========================
		// カプセルを開封する
		// =========================
		public void OpenCapsule ()
		{	
			// The icon is put back under this component's transform, whatever parent the capsule
			// gave it, before being shown.
			if (goIcon_ != null) {
				goIcon_.transform.parent = transform;
				goIcon_.transform.Initialize ();
				goIcon_.SetActive (true);	
			}

			// The capsule goes back to the pool here, so IsPlayingCapsuleEffect reports false from
			// now on.
			if (capsuleIcon_ != null) {
				SimObjectPool.ReleaseCapsuleIcon (capsuleIcon_);
				capsuleIcon_ = null;
			}

			capsuled_ = false;
		}

		// =========================
		// カプセル再生中かどうか
		// =========================
		public bool IsPlayingCapsuleEffect ()
		{
			// With no capsule there is nothing playing, which covers the state after OpenCapsule
			// or a release.
			if (capsuleIcon_ == null) {
				return false;
			}
			return capsuleIcon_.IsPlaying ();
		}

		// =========================
		// Attribute合致
		// =========================
		public bool MatchAttribute (SimSortAttribute attributes)
		{
			// Item, orb, soul and recipe icons pass every filter; gear is checked by category then
			// element, monster by element and category together, and None falls to false.
			switch (itemType_) {
			case SimItemType.Gear:
				// Gear・Monsterはbit合わせ
				bool validCategory = ((1 << 16 + gearIcon_.gearBaseData.classis) & (int)attributes) != 0;
				// The category bit above is 1 << (16 + classis), because + binds tighter than <<,
				// so classis 2 tests bit 18; a gear whose category bit is absent fails whatever
				// its element.
				if (!validCategory) {
					return false;
				}

				// Element flags are tried one by one; any requested element equal to the gear's
				// attribute id accepts it.
				if ((attributes & SimSortAttribute.Fire) != 0 && gearIcon_.attributeId == GameDef.ATTRIBUTE_FIRE) {
					return true;
				}
				if ((attributes & SimSortAttribute.Water) != 0 && gearIcon_.attributeId == GameDef.ATTRIBUTE_WATER) {
					return true;
				}
				if ((attributes & SimSortAttribute.Wood) != 0 && gearIcon_.attributeId == GameDef.ATTRIBUTE_WOOD) {
					return true;
				}
				if ((attributes & SimSortAttribute.Light) != 0 && gearIcon_.attributeId == GameDef.ATTRIBUTE_LIGHT) {
					return true;
				}
				if ((attributes & SimSortAttribute.Dark) != 0 && gearIcon_.attributeId == GameDef.ATTRIBUTE_DARK) {
					return true;
				}
				// 左右固定武器は除外
				if(attributes == SimSortAttribute.All
					&& gearIcon_.gearData.id != 1010000000
					&& gearIcon_.gearData.id != 1020000000
					&& gearIcon_.gearData.id != 1030000000

					&& gearIcon_.gearData.id != 1110000000
					&& gearIcon_.gearData.id != 1130000000
					&& gearIcon_.gearData.id != 1140000000)
						 {
					// Reached only when no element flag matched; with exactly All requested, every
					// gear passes except the six fixed ids listed above.
					return true;
				}
				return false;
			
			case SimItemType.Monster:
				// Monsters need both bits: the element bit sits at the property value itself and
				// the category bit at 16 plus classis, so property 3 with classis 1 requires bits
				// 3 and 17.
				bool validAttribute = ((1 << gearIcon_.monsterBaseData.property) & (int)attributes) != 0;
				bool validCategory2 = ((1 << 16 + gearIcon_.monsterBaseData.classis) & (int)attributes) != 0;
				return validAttribute && validCategory2;
			
			case SimItemType.Item:
				return true;

			case SimItemType.Orb:
				return true;

			case SimItemType.Soul:
				return true;
			
			case SimItemType.Recipe:
				return true;

			default:
				return false;
			}
		}

		// =========================
		// ID基本値（レベルが違うとID差が出るので元からして置換する）
		// =========================
		public int baseId {
			get {
				// Gear reads gearBaseData, monster its monsterId, and recipe the orb base data of
				// the recipe icon, each reduced by SimItemUtil.GetItemBaseId; item icons and None
				// give 0.
				switch (itemType_) {
				case SimItemType.Gear:
					return SimItemUtil.GetItemBaseId (gearIcon_.gearBaseData.id);
				case SimItemType.Monster:
					return SimItemUtil.GetItemBaseId (gearIcon_.monsterBaseData.monsterId);
				case SimItemType.Orb:
					return SimItemUtil.GetItemBaseId (orbIcon_.orbBaseData.id);
				case SimItemType.Soul:
					return SimItemUtil.GetItemBaseId (soulIcon_.soulBaseData.id);
				case SimItemType.Recipe:
					return SimItemUtil.GetItemBaseId (recipeIcon_.orbBaseData.id);
				case SimItemType.Item:
				default:
					return 0;
				}
			}
		}


		// =========================
		// 種類（ソート用）
		// Gear,Monster,Orbなら武器,Natural…その辺の並びかどうかは分からん
		// =========================
		public int kindForSort {
			get {
				int kind = 0;
				switch (itemType_) {
				case SimItemType.Gear://武器を一番最初に
					kind = SimItemUtil.GetItemKind (gearIcon_.gearBaseData.id);
					break;
				case SimItemType.Monster:
					kind = SimItemUtil.GetItemKind (gearIcon_.monsterBaseData.monsterId);
					break;
				case SimItemType.Orb:
					kind = SimItemUtil.GetItemKind (orbIcon_.orbBaseData.id);
					break;
				case SimItemType.Soul:
					kind = SimItemUtil.GetItemKind (soulIcon_.soulBaseData.id);
					break;
				case SimItemType.Recipe:
					kind = SimItemUtil.GetItemBaseId (recipeIcon_.orbBaseData.id);
					break;
				case SimItemType.Item:
				default:
					kind = 0;
					break;			
				}
				// The two ranges trade places, so the kinds in 110–119 take the lower range: 105
				// becomes 115 and 112 becomes 102, while values outside 100–119 pass through
				// unchanged.
				if (kind >= 100 && kind < 110) {	// Others
					kind += 10;
				} else if (kind >= 110 && kind < 120) {	// Natural
					kind -= 10;
				}

				return kind;
			}
		}


		// =========================
		// レアリティ
		// =========================
		public int rarity {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearBaseData.rarity;
				case SimItemType.Monster:
					return gearIcon_.monsterBaseData.rarity;
				case SimItemType.Orb:
					return orbIcon_.orbBaseData.rarity;
				case SimItemType.Soul:
					return soulIcon_.soulBaseData.rarity;
				case SimItemType.Recipe:
					return recipeIcon_.orbBaseData.rarity;
				case SimItemType.Item:
				default:
					return 0;				
				}
			}
		}

		// =========================
		// レベル
		// =========================
		public int level {
			get {
				// Only gear and orb icons carry a level; every other type reports 0.
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.level;
				case SimItemType.Monster:
					return 0;
				case SimItemType.Orb:
					return orbIcon_.orbData.level;
				case SimItemType.Soul:
					return 0;
				case SimItemType.Recipe:
					return 0;
				case SimItemType.Item:
				default:
					return 0;
				}
			}
		}


		// =========================
		// 取得順
		// JsonUniqueIdのstring比較が難しいため、1つのlong値を作って比較する
		// =========================
		public long getOrder {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					// Gear and orb use their unique ids directly as the order key; monster icons
					// take it from gachaQuestData, which must be assigned before this is read for
					// a monster.
					return gearIcon_.gearData.uniqueId;
				case SimItemType.Monster:
					return gachaQuestData_.getOrder;
				case SimItemType.Orb:
					return orbIcon_.uniqueId;
				case SimItemType.Soul:
					return 0;
				case SimItemType.Item:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// 取得順（イベント進化素材用）
		// 0はソート対象外
		// =========================
		public int eventOrder {
			get {
				// Every branch returns 0, so under the rule above no icon type is ordered by this
				// key.
				switch (itemType_) {
				case SimItemType.Item:
					return 0;
				case SimItemType.Gear:
					// 今のところ装備に付くことは無い。
					return 0;
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：属性攻撃力
		// =========================
		public int attributeAttack {
			get {
				// Gear is the only type with combat stats; this and the following stat getters
				// return 0 for everything else.
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.attributeAttackNum;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：属性防御力
		// =========================
		public int attributeDefence {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.attributeDefenceNum;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：クリティカル率
		// =========================
		public int critical {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.critical;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}
		
		// =========================
		// アイコン用：HP
		// =========================
		public int hp {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.hp;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：パワー値
		// =========================
		public int power {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.power;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// 装備部位種別(Orbのみ部位種別が異なるので変換)
		// =========================
		public int gearKind {
			get {
				int type = 0;
				// Orb part codes include the catch-all slots, so orbs use their own numbering in
				// orbGearKind.
				switch (itemType_) {
				case SimItemType.Gear:
					type = gearIcon_.gearBaseData.type;
					break;
				case SimItemType.Orb:
					return orbGearKind;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}

				// Gear types map to 1–3 for head, body and arm and to 4–8 for the five weapon
				// kinds; any other type code gives 0.
				switch (type)
				{
				case GameDef.GEAR_TYPE_G_HEAD:
					return 1;
				
				case GameDef.GEAR_TYPE_G_BODY:
					return 2;
				
				case GameDef.GEAR_TYPE_G_ARM:
					return 3;
				
				case GameDef.GEAR_TYPE_W_T_SWORD:
					return 4;
				
				case GameDef.GEAR_TYPE_W_BOW:
					return 5;
				
				case GameDef.GEAR_TYPE_W_LANCE:
					return 6;
				
				case GameDef.GEAR_TYPE_W_HAMMER:
					return 7;
				
				case GameDef.GEAR_TYPE_W_L_SWORD:
					return 8;

				default:
					return 0;
				}
			}
		}
		

		// =========================
		// 装備部位種別(変換)
		// =========================
		private int orbGearKind {
			get {
				// Orbs add GEAR_TYPE_ALL as 0 and GEAR_TYPE_W_ALL as 4 ahead of the weapons,
				// pushing each weapon one higher than in gearKind: a bow gear gives 5, a bow orb
				// 6.
				switch (orbIcon_.orbBaseData.parts)
				{
				
				case GameDef.GEAR_TYPE_ALL:
					return 0;

				case GameDef.GEAR_TYPE_G_HEAD:
					return 1;
				
				case GameDef.GEAR_TYPE_G_BODY:
					return 2;
				
				case GameDef.GEAR_TYPE_G_ARM:
					return 3;
				
				case GameDef.GEAR_TYPE_W_ALL:
					return 4;
				
				case GameDef.GEAR_TYPE_W_T_SWORD:
					return 5;
				
				case GameDef.GEAR_TYPE_W_BOW:
					return 6;
				
				case GameDef.GEAR_TYPE_W_LANCE:
					return 7;
				
				case GameDef.GEAR_TYPE_W_HAMMER:
					return 8;
				
				case GameDef.GEAR_TYPE_W_L_SWORD:
					return 9;

				default:
					return 0;
				}
			}
		}

		// =========================
		// 所持数
		// =========================
		public int numPosession {
			get {
				switch (itemType_) {
				case SimItemType.Soul:
					// Only soul icons report a held count.
					return soulIcon_.number;
				case SimItemType.Item:
				case SimItemType.Gear:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}


		// =========================
		// 番号
		// =========================
		public int numerical {
			get {
				switch (itemType_) {
				case SimItemType.Monster:
					// Both Monster and Gear read monsterBaseData.listNo from the gear icon; souls
					// look up the monster base data by the soul's monsterId.
					return gearIcon_.monsterBaseData.listNo;
				case SimItemType.Gear:
					return gearIcon_.monsterBaseData.listNo;
				case SimItemType.Soul:
					return SimBaseDataUtil.GetMonsterBaseData (soulIcon_.soulBaseData.monsterId).listNo;
				case SimItemType.Item:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// 種族
		// =========================
		public int beast {
			get {
				int classification = 0;
				switch (itemType_) {
				case SimItemType.Monster:
					classification = gearIcon_.monsterBaseData.classis;
					break;
				case SimItemType.Soul:
					classification = soulIcon_.soulBaseData.classis;
					break;
				case SimItemType.Item:
				case SimItemType.Gear:
				case SimItemType.Recipe:
				default:
					return 0;
				}
				// Classis 1 and 2 trade places while 3 to 5 keep their values, so classis 2
				// returns 1 and classis 1 returns 2; anything else returns 0.
				switch (classification)
				{
				case 2:
					return 1;
				case 1:
					return 2;
				case 3:
					return 3;
				case 4:
					return 4;
				case 5:
					return 5;
				default:
					return 0;
				}
			}
		}

		// =========================
		// 属性（Soulは対象外）
		// =========================
		public int property {
			get {
				switch (itemType_) {
				case SimItemType.Monster:
					// 属性（Monster）
					return gearIcon_.attributeId;
				case SimItemType.Gear:
					return gearIcon_.attributeId;
				case SimItemType.Orb:
					// Orbs read the property from their base data, while monster and gear both
					// take the gear icon's attribute id.
					return orbIcon_.orbBaseData.property;
				case SimItemType.Item:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}
		
		// =========================
		// 値段
		// =========================
		public int gold {
			get {
				switch (itemType_) {
				// Gear price comes from its base data and orb price from its per-level base data;
				// hunterMedal below follows the same split.
				case SimItemType.Gear:
					return gearIcon_.gearBaseData.price;
				case SimItemType.Monster:
					return 0;
				case SimItemType.Orb:
					return orbIcon_.orbLevelBaseData.price;
				case SimItemType.Item:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}
		
		// =========================
		// ハンターメダル
		// =========================
		public int hunterMedal {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearBaseData.medal;
				case SimItemType.Monster:
					return 0;
				case SimItemType.Orb:
					return orbIcon_.orbLevelBaseData.medal;
				case SimItemType.Item:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：限界突破回数
		// =========================
		public int exceedLimit {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.exceedLimit;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// 装着オーブ数
		// =========================
		public int orbEquip {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					int num = 0;
					// Counts only slots whose uniqueId is non-zero, so a gear whose slots hold ids
					// 0, 7 and 9 reports 2.
					foreach (var orb in gearIcon_.gearData.orb) {
						if(orb.uniqueId != 0)
							num++;
					}
					return num;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}

		// =========================
		// アイコン用：覚醒回数
		// =========================
		public int awake {
			get {
				switch (itemType_) {
				case SimItemType.Gear:
					return gearIcon_.gearData.awakeCount;
				case SimItemType.Item:
				case SimItemType.Monster:
				case SimItemType.Orb:
				case SimItemType.Soul:
				case SimItemType.Recipe:
				default:
					return 0;
				}
			}
		}


		// =========================
		// 解放処理
		// =========================
		private void release_ ()
		{
			// Takes the depth offset off all current child widgets before the icons leave, so
			// pooled icons go back without it and the next create can add it again.
			setupDepth_(-depth);

			if (gearIcon_ != null) {
				SimObjectPool.ReleaseGearIcon (gearIcon_);
				gearIcon_ = null;
			}
			if (itemIcon_ != null) {
				SimObjectPool.ReleaseItemIcon (itemIcon_);
				itemIcon_ = null;
			}
			if (orbIcon_ != null) {
				SimObjectPool.ReleaseOrbIcon (orbIcon_);
				orbIcon_ = null;
			}
			if (soulIcon_ != null) {
				SimObjectPool.ReleaseSoulIcon (soulIcon_);
				soulIcon_ = null;
			}
			if (recipeIcon_ != null) {
				SimObjectPool.ReleaseRecipeIcon (recipeIcon_);
				recipeIcon_ = null;
			}
			// The capsule is returned along with the content icon.
			if (capsuleIcon_ != null) {
				SimObjectPool.ReleaseCapsuleIcon (capsuleIcon_);
				capsuleIcon_ = null;
			}
			goIcon_ = null;
			button_ = null;
			// None sends every getter to its default branch, so values read after a release come
			// back as 0 or false instead of touching a null icon.
			itemType_ = SimItemType.None;
		}

		// -----
		// メンバ変数
		// -----
		private bool capsuled_;	// カプセルに入っているかどうか
		/// <summary>
		/// After a create, only one of these five content icon fields is non-null and it matches
		/// itemType_; Gear and Monster share gearIcon_.
		/// </summary>
		private SimUIGearIcon gearIcon_;
		private SimUIItemIcon itemIcon_;
		private SimUIOrbIcon orbIcon_;
		private SimUISoulIcon soulIcon_;
		private SimUIRecipeIcon recipeIcon_;
		private SimUICapsuleIcon capsuleIcon_;
		/// <summary>
		/// Holds the GameObject of whichever content icon is current; the capsule methods hide,
		/// show and re-parent it.
		/// </summary>
		private GameObject goIcon_;				// 親のGameObject
		private SimUIButton button_;	// ボタン情報
		private SimItemType itemType_;	// アイテム種別
		/// <summary>
		/// Read only by getOrder for monster icons; nothing in this component assigns it.
		/// </summary>
		private SimJsonGachaQuestData gachaQuestData_;
		/// <summary>
		/// The offset last applied to child widgets; the setter and release_ use it to compute
		/// relative shifts, never absolute depths.
		/// </summary>
		private int depth_;				// 深度（UIWidget深度一括チェンジ）
	}
}
