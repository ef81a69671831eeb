/*
 * Gathers the simulation's constants and enums, each set to a GameDef, TutorialDef, dialog or
 * response code value, so they can be cast to and compared with those codes directly.
 */
namespace Simulation
{
	// 模擬戦の定義 (値は GameDef などのデータ定義に揃える)
	public class SimDefine
	{
		// 武器/装備 選択タブ
		// (全タブは 0: SimEquipGearSelectView.Sort が 0 で全ギアを出す)
		public const int EQUIP_WEAPON_CATEGORY_GEAR		= 0;
		/// <summary>
		/// The weapon tab uses the all-weapons gear type, so one tab covers every weapon kind.
		/// </summary>
		public const int EQUIP_WEAPON_CATEGORY_WEAPON	= GameDef.GEAR_TYPE_W_ALL;

		// 装備カテゴリ
		public enum EquipCategory
		{
			/// <summary>
			/// Gear shares the all-gear tab value 0 instead of a gear type.
			/// </summary>
			Gear		= EQUIP_WEAPON_CATEGORY_GEAR,
			GearHead	= GameDef.GEAR_TYPE_G_HEAD,
			GearUpper	= GameDef.GEAR_TYPE_G_BODY,
			GearArm		= GameDef.GEAR_TYPE_G_ARM,
		}

		// ギア種別 (SWORD_AND_SHIELD 以上が武器)
		public enum GearType
		{
			HEAD				= GameDef.GEAR_TYPE_G_HEAD,
			BODY				= GameDef.GEAR_TYPE_G_BODY,
			ARM					= GameDef.GEAR_TYPE_G_ARM,
			SWORD_AND_SHIELD	= GameDef.GEAR_TYPE_W_L_SWORD,
		}

		// 戦闘結果
		public enum BattleResultType
		{
			WIN		= GameDef.BATTLE_RESULT_WIN,
			LOSE	= GameDef.BATTLE_RESULT_LOSE,
		}

		// 画面移動確認の答え (はい/いいえダイアログの結果)
		public enum MoveMenuKind
		{
			/// <summary>
			/// A yes/no dialog's result cast to this enum gives NO or YES without a lookup.
			/// </summary>
			NO	= SimDialogResult.No,
			YES	= SimDialogResult.Yes,
		}

		// 通信結果
		public enum ResCode
		{
			SUCCESS = CommonResCode.SUCCESS,
		}

		// チュートリアル
		public class Tutorial
		{
			public class Option
			{
				public const int GearSelect = TutorialDef.OPTION_GEAR_MERGE;
			}
		}

		// 強化画面が別名で参照する区分
		public class Request { }
		public class Parameter { }
		public class UI
		{
			public class Layer { }
			public class Sprite { }
		}
	}
}
