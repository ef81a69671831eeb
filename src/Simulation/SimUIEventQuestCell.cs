/*
 * Fills one quest cell from its JSON data: lock overlay, title, time-limit label, banner and plate
 * textures, cage, plate and lock sprites, and quest condition entries. Sprite and texture names
 * end in "gold" when the event type equals GameDef.EVENT_QUEST_GOLD and "platina" otherwise.
 * Ranking events then override the lock and the plate. The locked and limit setters let a window
 * update a cell after an unlock without calling Setup again.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimUIEventQuestCell : MonoBehaviour
	{
		
		[SerializeField] GameObject _goLock;				// ล็อค
		[SerializeField] UILabel _labelTitle;				// หัวข้อเรื่อง.
		[SerializeField] UILabel _labelLimit;				// ช่วงเวลาของการเข้าถึง
		[SerializeField] GameObject _goLimit;
		[SerializeField] SimUIButton _button;               // ปุ่ม.
		[SerializeField] SimUITextureLoader _texBanner;		// ป้าย.
		[SerializeField] UISprite _spriteLimit;				// ป้ายช่วงเวลา.
		[SerializeField] UISprite[] _spriteCages;			// Cages.
		[SerializeField] UISprite _spriteLock;				// ล็อค.
		[SerializeField] SimUITextureLoader _texPlate;		// ป้าย
		[SerializeField] GameObject _goMark;				// เครื่องหมาย.
		[SerializeField] SimUIQuestLimitation _questLimitation;		// เงื่อนไขเควส
		
		/// <summary>
		///   ปุ่ม.
		/// </summary>
		public SimUIButton button
		{
			get
			{
				return _button;
			}
		}

		// ล็อค.
		public bool locked
		{
			set
			{
				// _goLock is optional, so cells without a lock overlay ignore the value.
				if ( _goLock != null )
				{
					_goLock.SetActive( value );
				}
			}
		}

		/// <summary>
		///   ช่วงเวลาของการเข้าถึง
		/// </summary>
		public string limit
		{
			set
			{
				// A null or empty value hides the limit object.
				_goLimit.SetActive( !value.IsNullOrEmpty() );
				_labelLimit.text = value;
			}
		}
		
		/// <summary>
		///   ตั้งค่าเซลล์.
		/// </summary>
		public void Setup( SimJsonEventQuestData jsonData )
		{
			// Optional references are null-checked. The limit, title, banner and mark references
			// are used directly and must be assigned.
			if ( _goLock != null ) {
				_goLock.SetActive( jsonData.isLock );
			}

			string trail = GetTrail( jsonData.eventType );
			if ( _spriteLimit != null ) _spriteLimit.spriteName = "spr_quest_event_plate_" + trail;

			if ( _spriteCages != null ) {
				foreach ( var sprite in _spriteCages ) {
					sprite.spriteName = "spr_quest_event_cage_" + trail;
				}
			}

			if ( _spriteLock != null ) _spriteLock.spriteName = "spr_lock_" + trail;
			if ( _texPlate != null ) _texPlate.filename = "Assets/DLC/2DTextures/Quest_Event_Banner/spr_quest_event_plate_" + trail + ".png";

			_goLimit.SetActive( !jsonData.limit.IsNullOrEmpty() );
			_labelLimit.text = jsonData.limit;

			_labelTitle.text = jsonData.title;

			_texBanner.filename = GetBannerFilename( jsonData.bannerId );

			_goMark.SetActive( jsonData.mark );
			
			// เงื่อนไขเควส.
			if ( _questLimitation != null ) {
				// The list is cleared first so entries from an earlier Setup do not remain, and
				// entries with an empty message are skipped.
				_questLimitation.Clear();

				foreach ( var ele in jsonData.questData ) {
					if ( ele.QuestQualifyData.message.IsNullOrEmpty() ) continue;

					_questLimitation.Setup( ele.QuestQualifyData );
				}
			}
			
			// อีเวนต์จัดอันดับ.
			if ( jsonData.eventType == GameDef.EVENT_QUEST_RANKING ) {
				// This runs last so it overrides the lock state and plate set above, using plate
				// 01 tinted to (1, 0.3, 0.3).
				locked = false;
				if ( _texPlate != null ) {
					_texPlate.filename = "Assets/DLC/2DTextures/Quest_Event_Banner/spr_quest_event_plate_01.png";
					_texPlate.texture.color = new Color( 1.0f, 0.3f, 0.3f );
				}
			}

		}

		/// <summary>
		///   ชื่อไฟล์แบนเนอร์
		/// </summary>
		private string GetBannerFilename( int bannerId )
		{
			// {0:d8} pads to eight digits, so bannerId 42 gives banner_quest_event_00000042.png.
			return "Assets/DLC/2DTextures/Quest_Event_Banner/banner_quest_event_{0:d8}.png".FormatString( bannerId );
		}

		/// <summary>
		///   คำต่อท้ายตามประเภทอีเวนต์
		/// </summary>
		private string GetTrail( int eventType )
		{
			// Every type other than the gold one, including ranking, gets "platina".
			return ( eventType == GameDef.EVENT_QUEST_GOLD ) ? "gold" : "platina";
		}
	}
}
