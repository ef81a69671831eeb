/*
 * Builds a table of attribute values per attribute and per equipment slot from hunter or gear
 * data, and writes that table into UI labels. There are three parallel 5×2 tables: base values,
 * plus values and orb plus values. Each Setup, SetupPlus or SetupPlusOrb overload first clears its
 * own table. It then fills the table and renders it with the matching setupIcons method. Rendering
 * walks every serialized AttributeInfo, uses its _equipType to pick the column, and sets one label
 * per attribute. The plus and orb renderings show the base table wherever their own entry is zero,
 * so a base Setup should run first for those cells to show current values.
 */
using DRAROTEC;
using UnityEngine;
using System;

namespace Simulation
{
	/// <summary>
	/// 詳細プロフィールの属性ラベル.
	/// </summary>
	public class SimUIDetailAttributeLabel : MonoBehaviour
	{
		/// <summary>
		/// 属性の数.
		/// </summary>
		public const int ATTRIBUTE_NUM = 5;		// 属性の数

		/// <summary>
		/// Each attribute index is the first index into all three tables and also the index into
		/// each AttributeInfo's _labelAttributes, running from 0 to ATTRIBUTE_NUM - 1.
		/// </summary>
		public const int ATTRIBUTE_FIRE		= 0;		// 火属性
		public const int ATTRIBUTE_WATER	= 1;		// 水属性
		public const int ATTRIBUTE_WOOD		= 2;		// 木属性
		public const int ATTRIBUTE_DARK		= 3;		// 闇属性
		public const int ATTRIBUTE_LIGHT	= 4;		// 光属性

		/// <summary>
		/// The equipment slot is the second table index. Every AttributeInfo._equipType must be 0
		/// or 1, or the table lookups during rendering throw IndexOutOfRangeException.
		/// </summary>
		public const int EQUIP_NUM 		= 2;	// 装備の数

		public const int EQUIP_WEAPON 	= 0;	// 武器
		public const int EQUIP_GUARD 	= 1;	// 防具

		/// <summary>
		/// Each entry is one displayed row. All three setupIcons methods iterate every entry, so an
		/// unassigned array makes any Setup throw when it renders.
		/// </summary>
		[SerializeField] private AttributeInfo[] _attributeInfos = null;	// 属性情報

		// 属性値
		public int[ , ] attrValues_			= new int[ ATTRIBUTE_NUM, EQUIP_NUM ];

		// 属性値強化追加値
		public int[ , ] attrPlusValues_		= new int[ ATTRIBUTE_NUM, EQUIP_NUM ];

		// オーブによる属性値強化追加値
		public int[ , ] attrPlusOrbValues_	= new int[ ATTRIBUTE_NUM, EQUIP_NUM ];

		// 装備保存されていない状態で強化状態を表示する際の色
		public readonly Color ColorPlus  = new Color( 20f / 255f, 1f, 0f );
		/// <summary>
		/// ColorPlus marks nonzero entries from SetupPlus, ColorOrb marks nonzero entries from
		/// SetupPlusOrb, and ColorZero is used wherever a base value is shown.
		/// </summary>
		public readonly Color ColorOrb   = new Color( 120f / 255f, 1f, 0f );
		public readonly Color ColorMinus = new Color( 1f, 0f, 0f );
		public readonly Color ColorZero = new Color( 1f, 1f, 1f );

		/// <summary>
		/// セットアップ
		/// </summary>
		public void Setup( SimJsonPlayerData playerData )
		{
			// Player data is shown only through its hunter, so this has exactly the effect of
			// Setup(hunterData).
			Setup( playerData.hunter );
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void Setup( SimJsonHunterData hunterData )
		{
			// 属性情報をクリアしておく.
			clearValues_();

			// ハンターの装備している属性を加算する
			attrValues_[ ATTRIBUTE_FIRE,   EQUIP_WEAPON ] += hunterData.attackFire;
			// Attack values always go to the weapon column and defence values to the guard column.
			// The table was just zeroed, so each += here works as a plain assignment.
			attrValues_[ ATTRIBUTE_WATER,  EQUIP_WEAPON ] += hunterData.attackWater;
			attrValues_[ ATTRIBUTE_WOOD,   EQUIP_WEAPON ] += hunterData.attackWood;
			attrValues_[ ATTRIBUTE_DARK,   EQUIP_WEAPON ] += hunterData.attackDark;
			attrValues_[ ATTRIBUTE_LIGHT,  EQUIP_WEAPON ] += hunterData.attackLight;

			attrValues_[ ATTRIBUTE_FIRE,   EQUIP_GUARD ]  += hunterData.defenceFire;
			attrValues_[ ATTRIBUTE_WATER,  EQUIP_GUARD ]  += hunterData.defenceWater;
			attrValues_[ ATTRIBUTE_WOOD,   EQUIP_GUARD ]  += hunterData.defenceWood;
			attrValues_[ ATTRIBUTE_DARK,   EQUIP_GUARD ]  += hunterData.defenceDark;
			attrValues_[ ATTRIBUTE_LIGHT,  EQUIP_GUARD ]  += hunterData.defenceLight;

			// 属性情報をセットアップする
			setupIcons_();
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void SetupPlus( SimJsonHunterData hunterData )
		{
			// 属性情報をクリアしておく.
			clearPlusValues_();

			// ハンターの装備している属性を加算する
			attrPlusValues_[ ATTRIBUTE_FIRE,   EQUIP_WEAPON ] += hunterData.attackFirePlus;
			// Same column split as the base Setup, applied to the plus table. The base table is
			// left untouched so zero plus entries can fall back to it.
			attrPlusValues_[ ATTRIBUTE_WATER,  EQUIP_WEAPON ] += hunterData.attackWaterPlus;
			attrPlusValues_[ ATTRIBUTE_WOOD,   EQUIP_WEAPON ] += hunterData.attackWoodPlus;
			attrPlusValues_[ ATTRIBUTE_DARK,   EQUIP_WEAPON ] += hunterData.attackDarkPlus;
			attrPlusValues_[ ATTRIBUTE_LIGHT,  EQUIP_WEAPON ] += hunterData.attackLightPlus;

			attrPlusValues_[ ATTRIBUTE_FIRE,   EQUIP_GUARD ]  += hunterData.defenceFirePlus;
			attrPlusValues_[ ATTRIBUTE_WATER,  EQUIP_GUARD ]  += hunterData.defenceWaterPlus;
			attrPlusValues_[ ATTRIBUTE_WOOD,   EQUIP_GUARD ]  += hunterData.defenceWoodPlus;
			attrPlusValues_[ ATTRIBUTE_DARK,   EQUIP_GUARD ]  += hunterData.defenceDarkPlus;
			attrPlusValues_[ ATTRIBUTE_LIGHT,  EQUIP_GUARD ]  += hunterData.defenceLightPlus;

			// 属性情報をセットアップする
			setupIconsPlus_();
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void SetupPlusOrb( SimJsonHunterData hunterData )
		{
			// 属性情報をクリアしておく.
			clearPlusOrbValues_();

			// ハンターの装備している属性を加算する
			attrPlusOrbValues_[ ATTRIBUTE_FIRE,   EQUIP_WEAPON ] += hunterData.attackFirePlusOrb;
			// Same column split again, applied to the orb table. Only this table and the labels
			// change.
			attrPlusOrbValues_[ ATTRIBUTE_WATER,  EQUIP_WEAPON ] += hunterData.attackWaterPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_WOOD,   EQUIP_WEAPON ] += hunterData.attackWoodPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_DARK,   EQUIP_WEAPON ] += hunterData.attackDarkPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_LIGHT,  EQUIP_WEAPON ] += hunterData.attackLightPlusOrb;

			attrPlusOrbValues_[ ATTRIBUTE_FIRE,   EQUIP_GUARD ]  += hunterData.defenceFirePlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_WATER,  EQUIP_GUARD ]  += hunterData.defenceWaterPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_WOOD,   EQUIP_GUARD ]  += hunterData.defenceWoodPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_DARK,   EQUIP_GUARD ]  += hunterData.defenceDarkPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_LIGHT,  EQUIP_GUARD ]  += hunterData.defenceLightPlusOrb;

			// 属性情報をセットアップする
			setupIconsPlusOrb_();
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void Setup( SimJsonGearData gearData )
		{
			// 属性情報をクリアしておく.
			clearValues_();

			// 装備した属性を加算する
			addValues_( gearData );

			// 属性情報をセットアップする
			setupIcons_();
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void SetupPlus( SimJsonGearData gearData )
		{
			// 属性情報をクリアしておく.
			clearPlusValues_();

			// 装備した属性を加算する
			addValuesPlus_( gearData );

			// 属性情報をセットアップする
			setupIconsPlus_();
		}

		/// <summary>
		/// セットアップ
		/// </summary>
		public void SetupPlusOrb( SimJsonGearData gearData )
		{
			// 属性情報をクリアしておく.
			clearPlusOrbValues_();

			// 装備した属性を加算する
			addValuesPlusOrb_( gearData );

			// 属性情報をセットアップする
			setupIconsPlusOrb_();
		}

		//----------------------------------------------------------------------
		/* ! @brief 属性値をclear.
		 *
		 */
		//----------------------------------------------------------------------
		private void clearValues_()
		{
			// Clearing is required because every fill step adds with +=. Without it, a second
			// Setup would add onto the previous hunter's or gear's values.
			for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
			{
				for ( int j = 0; j < EQUIP_NUM; ++j )
				{
					attrValues_[ i, j ] = 0;
				}
			}
		}

		//----------------------------------------------------------------------
		/* ! @brief 属性値強化値をclear.
		 *
		 */
		//----------------------------------------------------------------------
		private void clearPlusValues_()
		{
			for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
			{
				for ( int j = 0; j < EQUIP_NUM; ++j )
				{
					attrPlusValues_[ i, j ] = 0;
				}
			}
		}

		//----------------------------------------------------------------------
		/* ! @brief オーブによる属性値強化値をclear.
		 *
		 */
		//----------------------------------------------------------------------
		private void clearPlusOrbValues_()
		{
			for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
			{
				for ( int j = 0; j < EQUIP_NUM; ++j )
				{
					attrPlusOrbValues_[ i, j ] = 0;
				}
			}
		}

		//----------------------------------------------------------------------
		/* ! @brief 属性値を加算する.
		 *
		 * @param gearData	装備品情報
		 */
		//----------------------------------------------------------------------
		private void addValues_( SimJsonGearData gearData )
		{
			// A single gear item fills only one column: weapon if IsWeapon(id) is true, otherwise
			// guard. For example, a weapon with fire 30 gives attrValues_[0,0] = 30, and
			// attrValues_[0,1] stays 0 after the clear.
			int to = SimHunterUtil.IsWeapon( gearData.id ) ? EQUIP_WEAPON : EQUIP_GUARD;

			attrValues_[ ATTRIBUTE_FIRE,		to ] += gearData.fire;
			attrValues_[ ATTRIBUTE_WATER,		to ] += gearData.water;
			attrValues_[ ATTRIBUTE_WOOD,		to ] += gearData.wood;
			attrValues_[ ATTRIBUTE_DARK,		to ] += gearData.dark;
			attrValues_[ ATTRIBUTE_LIGHT,		to ] += gearData.light;
		}

		//----------------------------------------------------------------------
		/* ! @brief 属性値強化値を加算する.
		 *
		 * @param gearData	装備品情報
		 */
		//----------------------------------------------------------------------
		private void addValuesPlus_( SimJsonGearData gearData )
		{
			// Same one-column rule as addValues_, reading the gear's Plus fields.
			int to = SimHunterUtil.IsWeapon( gearData.id ) ? EQUIP_WEAPON : EQUIP_GUARD;

			attrPlusValues_[ ATTRIBUTE_FIRE,		to ] += gearData.firePlus;
			attrPlusValues_[ ATTRIBUTE_WATER,		to ] += gearData.waterPlus;
			attrPlusValues_[ ATTRIBUTE_WOOD,		to ] += gearData.woodPlus;
			attrPlusValues_[ ATTRIBUTE_DARK,		to ] += gearData.darkPlus;
			attrPlusValues_[ ATTRIBUTE_LIGHT,		to ] += gearData.lightPlus;
		}
		//----------------------------------------------------------------------
		/* ! @brief オーブによる属性値強化値を加算する.
		 *
		 * @param gearData	装備品情報
		 */
		//----------------------------------------------------------------------
		private void addValuesPlusOrb_( SimJsonGearData gearData )
		{
			// Same one-column rule, reading the gear's PlusOrb fields.
			int to = SimHunterUtil.IsWeapon( gearData.id ) ? EQUIP_WEAPON : EQUIP_GUARD;

			attrPlusOrbValues_[ ATTRIBUTE_FIRE,		to ] += gearData.firePlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_WATER,		to ] += gearData.waterPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_WOOD,		to ] += gearData.woodPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_DARK,		to ] += gearData.darkPlusOrb;
			attrPlusOrbValues_[ ATTRIBUTE_LIGHT,		to ] += gearData.lightPlusOrb;
		}

		//----------------------------------------------------------------------
		// 属性情報をセットアップする
		//----------------------------------------------------------------------
		private void setupIcons_()
		{
			// The title is rewritten on every render, so it always matches the row's _equipType.
			foreach ( var attributeInfo in _attributeInfos )
			{
				// タイトル ( 攻撃/防御 )
				attributeInfo._labelTitle.text = attributeInfo._equipType == EQUIP_WEAPON ? SysTextData.GetText("profile_attr_attack") : SysTextData.GetText("profile_attr_defence");

				// ステータスの属性の数だけ
				for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
				{
					// Math.Abs drops the sign, so a stored -20 displays as "20". Every base cell
					// uses ColorZero whatever its value.
					int attr = attrValues_[ i, attributeInfo._equipType ];
					attributeInfo._labelAttributes[ i ].text = Math.Abs( attr ).ToString();
					attributeInfo._labelAttributes[ i ].color = ColorZero;
				}
			}
		}

		//----------------------------------------------------------------------
		// 属性情報をセットアップする
		//----------------------------------------------------------------------
		private void setupIconsPlus_()
		{
			foreach ( var attributeInfo in _attributeInfos )
			{
				// タイトル ( 攻撃/防御 )
				attributeInfo._labelTitle.text = attributeInfo._equipType == EQUIP_WEAPON ? SysTextData.GetText("profile_attr_attack") : SysTextData.GetText("profile_attr_defence");

				// ステータスの属性の数だけ
				for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
				{
					// A zero plus entry falls back to the base value in ColorZero. A nonzero entry
					// shows only "+" and its absolute value in ColorPlus, not the base. For
					// example, base 40 with plus 0 shows "40", and with plus 5 shows "+5".
					int attr = attrPlusValues_[ i, attributeInfo._equipType ];
					if ( attr == 0 )
					{
						attr = attrValues_[ i, attributeInfo._equipType ];
						attributeInfo._labelAttributes[ i ].text = Math.Abs( attr ).ToString();
						attributeInfo._labelAttributes[ i ].color = ColorZero;
					}
					else
					{
						attributeInfo._labelAttributes[ i ].text = "+" + Math.Abs( attr ).ToString();
						attributeInfo._labelAttributes[ i ].color = ColorPlus;
					}
				}
			}
		}
		//----------------------------------------------------------------------
		// 属性情報をセットアップする
		//----------------------------------------------------------------------
		private void setupIconsPlusOrb_()
		{
			foreach ( var attributeInfo in _attributeInfos )
			{
				// タイトル ( 攻撃/防御 )
				attributeInfo._labelTitle.text = attributeInfo._equipType == EQUIP_WEAPON ? SysTextData.GetText("profile_attr_attack") : SysTextData.GetText("profile_attr_defence");

				// ステータスの属性の数だけ
				for ( int i = 0; i < ATTRIBUTE_NUM; ++i )
				{
					// Same fallback rule as setupIconsPlus_, but driven by the orb table and
					// coloured with ColorOrb. Base 40 with orb 0 shows "40", and with orb 8 shows
					// "+8".
					int attr = attrPlusOrbValues_[ i, attributeInfo._equipType ];
					if ( attr == 0 )
					{
						attr = attrValues_[ i, attributeInfo._equipType ];
						attributeInfo._labelAttributes[ i ].text = Math.Abs( attr ).ToString();
						attributeInfo._labelAttributes[ i ].color = ColorZero;
					}
					else
					{
						attributeInfo._labelAttributes[ i ].text = "+" + Math.Abs( attr ).ToString();
						attributeInfo._labelAttributes[ i ].color = ColorOrb;
					}
				}
			}
		}

		/// <summary>
		/// 属性情報.
		/// </summary>
		[Serializable]
		private class AttributeInfo
		{
			/// <summary>
			/// Selects which table column this row displays and whether its title reads attack or
			/// defence.
			/// </summary>
			public int _equipType = 0;						// 装備品のタイプ
			public UILabel _labelTitle = null;				// タイトル ( 攻撃/防御 )
			/// <summary>
			/// Must hold at least ATTRIBUTE_NUM labels in attribute-index order, because rendering
			/// indexes it directly with 0 to 4.
			/// </summary>
			public UILabel[] _labelAttributes = new UILabel[ 0 ];

			// 0 : 火 1 : 水 2 : 木 3 : 闇 4 : 光
		}
	}
}
