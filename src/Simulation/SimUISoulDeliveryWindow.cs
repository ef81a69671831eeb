/*
 * Fills a shared sale dialog for either a soul or an orb. Each Setup overload writes the name,
 * unit price, owned count and total, sets the min, now and max count texts from the equip_soul_num
 * key, sets the slider to 0 and instantiates the matching icon under _soulIconTransform. Count and
 * total start at one unit. The public properties hand the labels, buttons and slider to the code
 * that drives the sale.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation{
	/// <summary>
	/// ソウルや装備(オーブ)売却ダイアログ（共通で処理する）
	/// </summary>
	public class SimUISoulDeliveryWindow : MonoBehaviour 
	{
		/// <summary>
		/// ソウルデータ
		/// </summary>
		private SimJsonSoulData soulData_; 
		/// <summary>
		/// アイコン
		/// </summary>
		private SimUISoulIcon soulIcon_;
		/// <summary>
		/// オーブデータ
		/// </summary>
		private SimJsonOrbData orbData_; 
		/// <summary>
		/// アイコン
		/// </summary>
		private SimUIOrbIcon orbIcon_;

		/// <summary>
		/// タイトルラベル
		/// </summary>
		[SerializeField]
		private UILabel _titleLabel;
		/// <summary>
		/// 名前ラベル
		/// </summary>
		[SerializeField]
		private UILabel _nameLabel;
		/// <summary>
		/// 獲得ゲームコインラベル
		/// </summary>
		[SerializeField]
		private UILabel _gainGoldLabel;
		/// <summary>
		/// 所持数ラベル
		/// </summary>
		[SerializeField]
		private UILabel _possessionNumLabel;
		/// <summary>
		/// 最小値ラベル
		/// </summary>
		[SerializeField]
		private UILabel _minNumLabel;
		/// <summary>
		/// 最大値ラベル
		/// </summary>
		[SerializeField]
		private UILabel _maxNumLabel;
		/// <summary>
		/// 現在数ラベル
		/// </summary>
		[SerializeField]
		private UILabel _nowNumLabel;
		/// <summary>
		/// 合計値ラベル
		/// </summary>
		[SerializeField]
		private UILabel _totalGoldLabel;
		/// <summary>
		/// 売却セットボタン
		/// </summary>
		[SerializeField]
		private SimUIButton _deliveryButton;
		/// <summary>
		/// 売却カンセルボタン
		/// </summary>
		[SerializeField]
		private SimUIButton _cancelButton;
		/// <summary>
		/// 売却スライダー
		/// </summary>
		[SerializeField]
		private UISlider _deliverySlider;
		/// <summary>
		/// アイコン
		/// </summary>
		[SerializeField]
		private Transform _soulIconTransform;

		/// <summary>
		/// 名前ラベルのゲッターセッター
		/// </summary>
		public UILabel nameLabel
		{
			get{return _nameLabel;}
			set{_nameLabel = value;}
		}
		/// <summary>
		/// 獲得ゲームコインラベルのゲッターセッター
		/// </summary>
		public UILabel gainGoldLabel
		{
			get{return _gainGoldLabel;}
			set{_gainGoldLabel = value;}
		}
		/// <summary>
		/// 所持数ラベルのゲッターセッター
		/// </summary>
		public UILabel possessionNumLabel
		{
			get{return _possessionNumLabel;}
			set{_possessionNumLabel = value;}
		}
		/// <summary>
		/// 最小値ラベルのゲッターセッター
		/// </summary>
		public UILabel minNumLabel
		{
			get{return _minNumLabel;}
			set{_minNumLabel = value;}
		}
		/// <summary>
		/// 最大値ラベルのゲッターセッター
		/// </summary>
		public UILabel maxNumLabel
		{
			get{return _maxNumLabel;}
			set{_maxNumLabel = value;}
		}
		/// <summary>
		/// 現在数ラベルのゲッターセッター
		/// </summary>
		public UILabel nowNumLabel
		{
			get{return _nowNumLabel;}
			set{_nowNumLabel = value;}
		}
		/// <summary>
		/// 合計値ラベルのゲッターセッター
		/// </summary>
		public UILabel totalGoldLabel
		{
			get{return _totalGoldLabel;}
			set{_totalGoldLabel = value;}
		}
		/// <summary>
		/// 売却セットボタンのゲッターセッター
		/// </summary>
		public SimUIButton deliveryButton
		{
			get{return _deliveryButton;}
			set{_deliveryButton = value;}
		}
		/// <summary>
		/// 売却カンセルボタンのゲッターセッター
		/// </summary>
		public SimUIButton cancelButton
		{
			get{return _cancelButton;}
			set{_cancelButton = value;}
		}
		/// <summary>
		/// 売却スライダーのゲッターセッター
		/// </summary>
		public UISlider deliverySlider
		{
			get{return _deliverySlider;}
			set{_deliverySlider = value;}
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="soulData">ソウルデータ</param>
		public void Setup(SimJsonSoulData soulData){
			soulData_ = soulData;
			SimJsonSoulBaseData baseData = SimBaseDataUtil.GetSoulBaseData(soulData_.id);
			// An unknown soul id returns after soulData_ is stored, with the labels untouched and
			// no icon created.
			if (baseData == null) return;
			
			_nameLabel.text = baseData.name;
			_gainGoldLabel.text = baseData.price.ToString();
			_possessionNumLabel.text = soulData_.num.ToString();
			// The total starts at one unit's price, matching the count of 1 shown in the min and
			// now labels.
			_totalGoldLabel.text = baseData.price.ToString();
			// The array is the format argument: "1" fills the min and now labels, then it is
			// overwritten with the owned count for max. For example, owning 7 gives min 1, now 1,
			// max 7.
			string[] rarity = {"1"};
			_titleLabel.text = SysTextData.GetText("equip_soul_delivery");
			_minNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
			_nowNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
			rarity[0] = soulData_.num.ToString();
			_maxNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
            _deliverySlider.value = 0.0f;
			soulIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab").InstantiateAsChild(_soulIconTransform).GetComponent<SimUISoulIcon>();
			soulIcon_.Setup(soulData_);
			soulIcon_.number = -1;
		}
		
		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="orbData">オーブデータ</param>
		public void Setup(SimJsonOrbData orbData){
			orbData_ = orbData;
			SimJsonOrbBaseData baseData = SimBaseDataUtil.GetOrbBaseData(orbData_.id);
			// Orb prices come from per-level data, so two orbs with the same id but different
			// levels can show different prices.
			SimJsonOrbLevelBaseData levelData = SimBaseDataUtil.GetOrbLevelBaseData(orbData_.id, orbData_.level);
			if (baseData == null) return;
			
			_nameLabel.text = baseData.name;
			_gainGoldLabel.text = levelData.price.ToString();
			// The orb count comes from SimItemUtil.GetNoneEquipPossession for this id and level,
			// not from a field of the orb data, and the same call sets the max label below.
			_possessionNumLabel.text = SimItemUtil.GetNoneEquipPossession(orbData_.id, orbData_.level).ToString();
			_totalGoldLabel.text = levelData.price.ToString();
			string[] rarity = {"1"};
			// Only the title uses an orb key; the count labels reuse the soul key equip_soul_num.
			_titleLabel.text = SysTextData.GetText("equip_orb_delivery");
			_minNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
			_nowNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
			rarity[0] = SimItemUtil.GetNoneEquipPossession(orbData_.id, orbData_.level).ToString();
			_maxNumLabel.text = SysTextData.GetText("equip_soul_num", rarity);
            _deliverySlider.value = 0.0f;
			orbIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(_soulIconTransform).GetComponent<SimUIOrbIcon>();
			orbIcon_.Setup(orbData_);
		}
	}
}
