/*
 * Displays one orb in a list cell. It keeps the orb instance with its base data and level data.
 * The Setup overloads resolve that data through SimBaseDataUtil and fill the name, description and
 * count labels. ButtonTypeSet shows at most one of the generate, equip or remove buttons.
 * SetupSell hides the buttons and count. SetupRemove builds a placeholder entry whose unique id
 * sits just below the first cached orb.
 */
using UnityEngine;

namespace Simulation
{
	public class SimUICellOrb : SimUICell
	{
        //オーブ必要データ
        private SimJsonOrbData orbData_;
        /// <summary>
        /// Filled by Setup from the orb instance or passed in directly; rarity and gearKind read
        /// it, so a Setup call must come first.
        /// </summary>
        private SimJsonOrbBaseData orbBaseData_;
        private SimJsonOrbLevelBaseData orbLevelBaseData_;

		[SerializeField]
		UILabel _labelName;

		[SerializeField]
        UILabel _labelText;

		[SerializeField]
		SimUIButton _generateButton;

		public SimUIButton generateButton
		{
			get { return _generateButton; }
		}

		[SerializeField]
		SimUIButton _equipButton;
		
		public SimUIButton equipButton
		{
			get { return _equipButton; }
		}

		[SerializeField]
		SimUIButton _removeButton;
		
		public SimUIButton removeButton
		{
			get { return _removeButton; }
		}

		[SerializeField]
		SimUIButton _cellButton;
		
		public SimUIButton cellButton
		{
            get { return _cellButton; }
		}

		public UILabel labelText
		{
            get { return _labelText; }
		}

		[SerializeField]
		GameObject _orbObject;

		public GameObject orbObject
		{
			get { return _orbObject; }
			set { _orbObject = value; }
		}

		[SerializeField]
		GameObject _possessionObject;

        [SerializeField]
        UILabel _labelPossession;

        [SerializeField]
        GameObject _orbDataObject;

        // 装備中の場合のマーカー.
        [SerializeField]
        GameObject _equippedObject;

        [SerializeField]
        GameObject _materialNoneObject;

        /// <summary>
        /// オーブデータ
        /// </summary>
        /// <value>The orb data.</value>
        public SimJsonOrbData orbData
        {
            get { return orbData_; }
            set { orbData_ = value; }
        }

        //オーブ基礎データ
        public SimJsonOrbBaseData orbBaseData
        {
            get { return orbBaseData_; }
            set { orbBaseData_ = value; }
        }

        //オーブレベルデータ
        public SimJsonOrbLevelBaseData orbLevelBaseData
        {
            get { return orbLevelBaseData_; }
            set { orbLevelBaseData_ = value; }
        }

        //装備中マーカー
        public GameObject equippedObject
        {
            get { return _equippedObject; }
            set { _equippedObject = value; }
        }

        //所持数オブジェクト
        public GameObject possessionObject
        {
            get { return _possessionObject; }
            set { _possessionObject = value; }
        }

        public GameObject materialNoneObject
        {
            get { return _materialNoneObject; }
            set { _materialNoneObject = value; }
        }

        /// <summary>
        /// Reads base data without a null check, so it throws if no Setup has run.
        /// </summary>
        public int rarity
        {
            get { return orbBaseData_.rarity; }
        }

        public long getOrder
        {
            // Falls back to 0 when no orb instance is held, as after the base-data Setup on a
            // fresh cell.
            get { return orbData_ != null ? orbData_.uniqueId : 0; }
        }

        public int gearKind
        {
            get { return orbBaseData_.parts; }
        }

        /// <summary>
        /// セットアップ.
        /// </summary>
        /// <param name="orbData">Orb data.</param>
        /// <param name="orbNum">生成オーブ数</param>
        /// <param name="type">オーブセルタイプ</param>
        public void Setup(SimJsonOrbData orbData, int orbNum = 0, OrbCellButtonType type = OrbCellButtonType.Generate)
		{
			orbData_ = orbData;

            // Base and level data are both looked up from the orb instance, so they match its id
            // and level.
            orbBaseData_ = SimBaseDataUtil.GetBaseData(orbData_);
            orbLevelBaseData_ = SimBaseDataUtil.GetLevelBaseData(orbData_);

            _labelName.text	= orbBaseData_.name;
            _labelText.text = orbLevelBaseData_.text;
            // With the default orbNum the count label shows "0".
            _labelPossession.text = orbNum.ToString();

            ButtonTypeSet(type);
        }

        /// <summary>
        /// 基本情報からセットアップ.
        /// </summary>
        /// <param name="baseData">基本情報</param>
        /// <param name="orbNum">生成オーブ数</param>
        /// <param name="type">オーブセルタイプ</param>
        /// <param name="level">レベル</param>
        public void Setup(SimJsonOrbBaseData baseData, int orbNum = 0, OrbCellButtonType type = OrbCellButtonType.Generate, int level = 1)
        {
            // orbData_ is left as it was, so getOrder keeps whatever an earlier instance Setup
            // stored.
            orbBaseData_ = baseData;

            // Level defaults to 1, so the text comes from the first-level entry unless a level is
            // given.
            orbLevelBaseData_ = SimBaseDataUtil.GetOrbLevelBaseData(baseData.id, level);

            _labelName.text = baseData.name;
            _labelText.text = orbLevelBaseData_.text;
            _labelPossession.text = orbNum.ToString();

            ButtonTypeSet(type);
        }

        /// <summary>
        /// 売却セルとして情報を更新.
        /// </summary>
        public void SetupSell()
        {
            // None falls to the default branch, leaving all three buttons hidden.
            ButtonTypeSet(OrbCellButtonType.None);
            _possessionObject.SetActive(false);
        }

        /// <summary>
        /// 解除用オーブの作成
        /// </summary>
        /// <param name="orbData">表示するオーブのデータ</param>
        /// <param name="type">部位</param>
        public void SetupRemove(SimJsonOrbData orbData, int type)
        {
            orbData_ = new SimJsonOrbData();
            // Needs at least one cached orb. For example, if the first has uniqueId 500, the
            // placeholder gets 499.
            orbData_.uniqueId = SimParamManager.jsonEquipDatas.orb[0].uniqueId - 1;

            orbBaseData_ = new SimJsonOrbBaseData();
            orbBaseData_.parts = type;
            // The placeholder gets a fixed rarity of 5 and the given part, so rarity and gearKind
            // have values to return.
            orbBaseData_.rarity = 5;

            orbLevelBaseData_ = new SimJsonOrbLevelBaseData();

            // The labels come from the passed orb, not the empty placeholder, whose level data has
            // no text.
            _labelName.text = SimBaseDataUtil.GetBaseData(orbData).name;
            _labelText.text = SimBaseDataUtil.GetLevelBaseData(orbData).text;

            ButtonTypeSet(OrbCellButtonType.Remove);
            _possessionObject.SetActive(false);

            // Hides the orb-data area, so only the name, text and remove button stay visible.
            _orbDataObject.SetActive(false);
        }

        /// <summary>
        /// ボタンの表示設定
        /// </summary>
        /// <param name="type">OrbCellButtonType</param>
        public void ButtonTypeSet(OrbCellButtonType type)
        {
            // Hiding all three buttons first ensures any earlier type's button is hidden before
            // the new one is shown.
            _generateButton.gameObject.SetActive(false);
            _equipButton.gameObject.SetActive(false);
            _removeButton.gameObject.SetActive(false);

            switch (type)
            {
                case OrbCellButtonType.Generate:
                    _generateButton.gameObject.SetActive(true);
                    break;

                case OrbCellButtonType.Equip:
                    _equipButton.gameObject.SetActive(true);
                    break;

                case OrbCellButtonType.Remove:
                    _removeButton.gameObject.SetActive(true);
                    break;

                default:
                    break;
            }

        }

    }
}
