using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// ログインボーナスセル.
	/// </summary>
	public class SimUICellLoginBonus :
		SimUICell
	{
		private SimUICommonIcon commonIcon_ = null;
		//-------------------------------------------------------
		[SerializeField]
		private UISprite _sprIcon = null;

		[SerializeField]
		private GameObject _goIconGet = null;

		[SerializeField]
		private UILabel _labelDate = null;
		//-------------------------------
		[SerializeField]
		private Transform _transRoot = null;

		[SerializeField]
		private UILabel[] _labelNum = new UILabel[2];
		//-------------------------------------------------------
		/// <summary>
		/// アイコン.
		/// </summary>
		public UISprite sprIcon
		{
			get
			{
				return _sprIcon;
			}
		}
		/// <summary>
		/// 受け取り済み.
		/// </summary>
		public bool isGet
		{
			set
			{
				_goIconGet.SetActive(value);
			}
		}
		/// <summary>
		/// 日付
		/// </summary>
		public string strDate
		{
			set
			{
				_labelDate.text = value;
			}
		}
		/// <summary>
		/// 親Transform.
		/// </summary>
		public Transform transRoot
		{
			get
			{
				return _transRoot;
			}
		}
		/// <summary>
		/// アイテム数.
		/// </summary>
		public string itemNum
		{
			set
			{
				_labelNum[0].text = _labelNum[1].text = value;
			}
		}
		/// <summary>
		/// 数値表示.
		/// </summary>
		public bool dispNum
		{
			set
			{
				_labelNum[0].gameObject.SetActive(value);
				_labelNum[1].gameObject.SetActive(value);
			}
		}
		//=========================================================================
		/// <summary>
		/// アイコンの生成処理
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="num"></param>
		public void SetupIcon(int itemId, int num, int level = 1)
		{
			// The icon is taken from the pool once and then reused; releaseData_ must return it
			// before the cell is dropped.
			if (commonIcon_ == null)
			{
				commonIcon_ = SimObjectPool.CreateCommonIcon(_transRoot);
				commonIcon_.depth = 20;
			}
			commonIcon_.Setup(itemId, level);

			SimItemType itemType = SimItemUtil.GetItemType(itemId);
			switch (itemType)
			{
				case SimItemType.Item:
					// Only plain items show a count; the count labels are turned back on
					// here, so a reused cell hidden by another type shows the count again.
					dispNum = true;
					itemNum = SysTextData.GetText("login_item_num", num.ToString());
					break;
				default:
					dispNum = false;
					break;
			}

		}

		/// <summary>
		/// CommonIconを解放
		/// </summary>
		public void releaseData_()
		{
			if(commonIcon_ != null)
			{
				SimObjectPool.ReleaseCommonIcon(commonIcon_);
				commonIcon_ = null;
			}
		}
	}
}
