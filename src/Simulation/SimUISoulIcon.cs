/*
 * Shows one soul icon: Setup looks up the soul base data, picks the frame and base texture by
 * rarity and the monster texture by soul type, then re-applies the stored NEW flag and count. The
 * count label appears only for positive numbers, and Update pulses the NEW sprite alpha each
 * frame.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// ソウルアイコン.
	/// </summary>
	public class SimUISoulIcon : MonoBehaviour
	{
		private bool isNew_;		///< NEWフラグ.
		private SimJsonSoulBaseData soulBaseData_;		///< ソウル基本データ.

		[SerializeField]
		private SimUIButton _button = null;
		[SerializeField]
		private UISprite _spriteFrame = null;
		[SerializeField]
		private UISprite _spriteNew = null;
        [SerializeField]
        private UITexture _texMonster = null;
        [SerializeField]
        private SimUITextureLoader _texLoaderMonster = null;
        [SerializeField]
        private UITexture _texBase = null;
        [SerializeField]
        private SimUITextureLoader _texLoaderBase = null;
		[SerializeField]
		private UILabel _labelNumber = null;
		
		/// <summary>
		/// Starts at -1, which keeps the count label hidden until a count is set.
		/// </summary>
		private int number_ = -1;
		
        private float AlphaRangeNew = 0.8f;
        private float AlphaMinNew = 0.1f;
        private float AlphaMaxNew = 1.0f;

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
		/// 所有数.
		/// </summary>
		/// <value>0以上:所有数.-1:非表示.</value>
		public int number
		{
			get {
				return number_;
			}
			set {
				number_ = value;
				// Hidden for 0 and -1, though the text is still updated; 3 shows ×3.
				_labelNumber.gameObject.SetActive(value > 0);
				_labelNumber.text = "×" + value.ToString();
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
				_spriteNew.enabled = value;
			}
		}

		/// <summary>
		/// ソウル基本データ.
		/// </summary>
		/// <value>ソウル基本データ.</value>
		public SimJsonSoulBaseData soulBaseData
		{
			get {
				return soulBaseData_;
			}
		}
		
		/// <summary>
		/// 初期化処理.
		/// </summary>
		public void Initialize()
		{
			number = -1;
			isNew = false;
			button.isEnable = button.isDisplay = true;
		}

		/// <summary>
		/// アイコンのセットアップ.
		/// </summary>
		/// <param name="soulData">ソウルデータ.</param>
		public void Setup(SimJsonSoulData soulData)
		{
			// The count is set after the base setup so it replaces whatever number was stored
			// before.
			Setup(soulData.id);
			number = soulData.num;
		}
		
		/// <summary>
		/// アイコンのセットアップ .
		/// </summary>
		/// <param name="soulId">ソウルID.</param>
		public void Setup(int soulId)
		{
			soulBaseData_ = SimBaseDataUtil.GetSoulBaseData(soulId);
			_spriteFrame.spriteName = "spr_icon_soul_frame_0" + soulBaseData_.rarity;
			
			// Class-type souls use a genus icon indexed by the two-digit classis; others use the
			// monster icon from SimHunterUtil.GetGearBaseId.
			if (soulBaseData.type == GameDef.SOUL_TYPE_CLASSIS)
			{
				_texLoaderMonster.filename = string.Format ("Assets/DLC/2DTextures/Monster_Icon_Default/mo_genus_{0:D2}.png", soulBaseData.classis);
			}
			else
			{
				_texLoaderMonster.filename = string.Format ("Assets/DLC/2DTextures/Monster_Icon/mo_{0:D7}.png", SimHunterUtil.GetGearBaseId (soulBaseData.monsterId));
			}
			
			_texLoaderBase.filename = string.Format ("Assets/DLC/2DTextures/Monster_Icon_Default/spr_icon_monster_base_{0:D2}.png", soulBaseData_.rarity);
			// Reassigning refreshes the sprite and label from the stored values, so earlier NEW
			// and count settings survive a new setup.
			isNew = isNew;
			number = number_;
		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			updateNew_();
		}
		
		/// <summary>
		/// NEW表示更新.
		/// </summary>
		private void updateNew_()
		{
			// Same triangle wave as the orb icon: period 1.6, alpha from 0.1 up to 1.0 and back.
			float f = SysTime.realtimeSinceStartup / (AlphaRangeNew * 2.0f);
			f = SysTime.realtimeSinceStartup - (int)f * (AlphaRangeNew * 2.0f);
			
			if (f > AlphaRangeNew)
			{
				f = 2.0f * AlphaRangeNew - f;
			}
			
			float a = (AlphaMaxNew - AlphaMinNew) * (f / AlphaRangeNew) + AlphaMinNew;
			
			Color c = _spriteNew.color;
			c.a = a;
			_spriteNew.color = c;
		}
	}
}
