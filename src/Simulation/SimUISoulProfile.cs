using DRAROTEC;
using UnityEngine;

namespace Simulation{
	/// <summary>
	/// ソウルや装備(オーブ)のプロフィールUI
	/// </summary>
	public class SimUISoulProfile : MonoBehaviour
	{
		/// <summary>
		/// ソウルアイコン
		/// </summary>
		private SimUISoulIcon soulIcon_;
		/// <summary>
		/// 名前ラベル
		/// </summary>
		[SerializeField]
		private UILabel _nameLabel;
		/// <summary>
		/// プロフィールラベル
		/// </summary>
		[SerializeField]
		private UILabel _profileLabel;
		/// <summary>
		/// アイコンルート
		/// </summary>
		[SerializeField]
		private Transform _iconRoot;
		/// <summary>
		/// OKボタン
		/// </summary>
		[SerializeField]
		private SimUIButton _button;

		/// <summary>
		/// OKボタンのゲッターセッター
		/// </summary>
		public SimUIButton okButton
		{
			get{return _button;}
			set{_button = value;}
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="soulData">ソウルデータ</param>
		public void Setup(SimJsonSoulData soulData)
		{
			// Null data leaves the labels untouched and creates no icon.
			if (soulData == null) return;
			SimJsonSoulBaseData baseData = SimBaseDataUtil.GetSoulBaseData(soulData.id);
			_nameLabel.text = baseData.name;
			_profileLabel.text = baseData.text;

			// A new icon is instantiated under _iconRoot on every call.
			soulIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab").InstantiateAsChild(_iconRoot).GetComponent<SimUISoulIcon>();
			soulIcon_.Setup(soulData);
			soulIcon_.number = -1;
		}
	}
}
