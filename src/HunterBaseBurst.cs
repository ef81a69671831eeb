/*
 * Declares a flat catalogue of public string constants, one per burst identifier, where each
 * constant's value is exactly the text of its own identifier. Code can refer to an entry by a
 * compile-checked name while still passing the plain string around. The class is static and has no
 * instance state, methods or initialisation logic, so nothing here runs or changes at load time.
 * Entries are grouped into families that share a prefix and differ by a rank token such as R1 to
 * R5 or LV01 to LV05. Element families repeat FIRE, ICE, TREE, LGHT, DARK in that order.
 */
using UnityEngine;

/// <summary>
/// ハンター基地バーストクラス
/// </summary>
public static class HunterBaseBurst
{
	/// <summary>
	/// Every value in this class is the identifier spelled out as a string, so
	/// nameof(TEST_GEAR_BURST_1) and TEST_GEAR_BURST_1 yield the same text; keep the two in step
	/// when adding or renaming an entry, or a string matched against the identifier's spelling will
	/// no longer line up. Because these are const, the C# compiler copies the literal into each
	/// referencing call site, so changing a value requires rebuilding every assembly that uses it.
	/// These four test entries carry no GB_ prefix, so a filter on GB_ leaves them out.
	/// </summary>
	public const string TEST_GEAR_BURST_1						= "TEST_GEAR_BURST_1";						// テストギアバースト(攻撃バースト1)
	public const string TEST_GEAR_BURST_2						= "TEST_GEAR_BURST_2";						// テストギアバースト(攻撃バースト2)
	public const string TEST_GEAR_BURST_3						= "TEST_GEAR_BURST_3";						// テストギアバースト(攻撃バースト3)
	public const string TEST_GEAR_BURST_4						= "TEST_GEAR_BURST_4";						// テストギアバースト(攻撃バースト4)
	/// <summary>
	/// Element families list the same five element tokens in a fixed order, FIRE, ICE, TREE, LGHT,
	/// DARK, each with ranks R1 to R5 and a trailing _01, giving 5 × 5 = 25 entries in this grid.
	/// The rank is a single digit after R, so composing "GB_WEP_" + "ICE" + "_R" + 3 + "_01"
	/// produces exactly the value of GB_WEP_ICE_R3_01, and a rank of 0 or 6 composes to a string
	/// that no constant here holds.
	/// </summary>
	public const string GB_WEP_FIRE_R1_01						= "GB_WEP_FIRE_R1_01";						// ファイア武器付加１
	public const string GB_WEP_FIRE_R2_01						= "GB_WEP_FIRE_R2_01";						// ファイア武器付加２
	public const string GB_WEP_FIRE_R3_01						= "GB_WEP_FIRE_R3_01";						// ファイア武器付加３
	public const string GB_WEP_FIRE_R4_01						= "GB_WEP_FIRE_R4_01";						// ファイア武器付加４
	public const string GB_WEP_FIRE_R5_01						= "GB_WEP_FIRE_R5_01";						// ファイア武器付加５
	public const string GB_WEP_ICE_R1_01						= "GB_WEP_ICE_R1_01";						// アイス武器付加１
	public const string GB_WEP_ICE_R2_01						= "GB_WEP_ICE_R2_01";						// アイス武器付加２
	public const string GB_WEP_ICE_R3_01						= "GB_WEP_ICE_R3_01";						// アイス武器付加３
	public const string GB_WEP_ICE_R4_01						= "GB_WEP_ICE_R4_01";						// アイス武器付加４
	public const string GB_WEP_ICE_R5_01						= "GB_WEP_ICE_R5_01";						// アイス武器付加５
	public const string GB_WEP_TREE_R1_01						= "GB_WEP_TREE_R1_01";						// ツリー武器付加１
	public const string GB_WEP_TREE_R2_01						= "GB_WEP_TREE_R2_01";						// ツリー武器付加２
	public const string GB_WEP_TREE_R3_01						= "GB_WEP_TREE_R3_01";						// ツリー武器付加３
	public const string GB_WEP_TREE_R4_01						= "GB_WEP_TREE_R4_01";						// ツリー武器付加４
	public const string GB_WEP_TREE_R5_01						= "GB_WEP_TREE_R5_01";						// ツリー武器付加５
	public const string GB_WEP_LGHT_R1_01						= "GB_WEP_LGHT_R1_01";						// ライト武器付加１
	public const string GB_WEP_LGHT_R2_01						= "GB_WEP_LGHT_R2_01";						// ライト武器付加２
	public const string GB_WEP_LGHT_R3_01						= "GB_WEP_LGHT_R3_01";						// ライト武器付加３
	public const string GB_WEP_LGHT_R4_01						= "GB_WEP_LGHT_R4_01";						// ライト武器付加４
	public const string GB_WEP_LGHT_R5_01						= "GB_WEP_LGHT_R5_01";						// ライト武器付加５
	public const string GB_WEP_DARK_R1_01						= "GB_WEP_DARK_R1_01";						// ダーク武器付加１
	public const string GB_WEP_DARK_R2_01						= "GB_WEP_DARK_R2_01";						// ダーク武器付加２
	public const string GB_WEP_DARK_R3_01						= "GB_WEP_DARK_R3_01";						// ダーク武器付加３
	public const string GB_WEP_DARK_R4_01						= "GB_WEP_DARK_R4_01";						// ダーク武器付加４
	public const string GB_WEP_DARK_R5_01						= "GB_WEP_DARK_R5_01";						// ダーク武器付加５
	/// <summary>
	/// The PLUS grid repeats the previous 25-entry layout with a PLUS token inserted after the
	/// element, so GB_WEP_FIRE_R1_01 and GB_WEP_FIRE_PLUS_R1_01 are distinct strings. A prefix test
	/// for "GB_WEP_FIRE_" matches entries from both grids, while "GB_WEP_FIRE_R" matches only the
	/// first, because the PLUS entries continue with P at that position.
	/// </summary>
	public const string GB_WEP_FIRE_PLUS_R1_01					= "GB_WEP_FIRE_PLUS_R1_01";					// ファイア武防付加１
	public const string GB_WEP_FIRE_PLUS_R2_01					= "GB_WEP_FIRE_PLUS_R2_01";					// ファイア武防付加２
	public const string GB_WEP_FIRE_PLUS_R3_01					= "GB_WEP_FIRE_PLUS_R3_01";					// ファイア武防付加３
	public const string GB_WEP_FIRE_PLUS_R4_01					= "GB_WEP_FIRE_PLUS_R4_01";					// ファイア武防付加４
	public const string GB_WEP_FIRE_PLUS_R5_01					= "GB_WEP_FIRE_PLUS_R5_01";					// ファイア武防付加５
	public const string GB_WEP_ICE_PLUS_R1_01					= "GB_WEP_ICE_PLUS_R1_01";					// アイス武防付加１
	public const string GB_WEP_ICE_PLUS_R2_01					= "GB_WEP_ICE_PLUS_R2_01";					// アイス武防付加２
	public const string GB_WEP_ICE_PLUS_R3_01					= "GB_WEP_ICE_PLUS_R3_01";					// アイス武防付加３
	public const string GB_WEP_ICE_PLUS_R4_01					= "GB_WEP_ICE_PLUS_R4_01";					// アイス武防付加４
	public const string GB_WEP_ICE_PLUS_R5_01					= "GB_WEP_ICE_PLUS_R5_01";					// アイス武防付加５
	public const string GB_WEP_TREE_PLUS_R1_01					= "GB_WEP_TREE_PLUS_R1_01";					// ツリー武防付加１
	public const string GB_WEP_TREE_PLUS_R2_01					= "GB_WEP_TREE_PLUS_R2_01";					// ツリー武防付加２
	public const string GB_WEP_TREE_PLUS_R3_01					= "GB_WEP_TREE_PLUS_R3_01";					// ツリー武防付加３
	public const string GB_WEP_TREE_PLUS_R4_01					= "GB_WEP_TREE_PLUS_R4_01";					// ツリー武防付加４
	public const string GB_WEP_TREE_PLUS_R5_01					= "GB_WEP_TREE_PLUS_R5_01";					// ツリー武防付加５
	public const string GB_WEP_LGHT_PLUS_R1_01					= "GB_WEP_LGHT_PLUS_R1_01";					// ライト武防付加１
	public const string GB_WEP_LGHT_PLUS_R2_01					= "GB_WEP_LGHT_PLUS_R2_01";					// ライト武防付加２
	public const string GB_WEP_LGHT_PLUS_R3_01					= "GB_WEP_LGHT_PLUS_R3_01";					// ライト武防付加３
	public const string GB_WEP_LGHT_PLUS_R4_01					= "GB_WEP_LGHT_PLUS_R4_01";					// ライト武防付加４
	public const string GB_WEP_LGHT_PLUS_R5_01					= "GB_WEP_LGHT_PLUS_R5_01";					// ライト武防付加５
	public const string GB_WEP_DARK_PLUS_R1_01					= "GB_WEP_DARK_PLUS_R1_01";					// ダーク武防付加１
	public const string GB_WEP_DARK_PLUS_R2_01					= "GB_WEP_DARK_PLUS_R2_01";					// ダーク武防付加２
	public const string GB_WEP_DARK_PLUS_R3_01					= "GB_WEP_DARK_PLUS_R3_01";					// ダーク武防付加３
	public const string GB_WEP_DARK_PLUS_R4_01					= "GB_WEP_DARK_PLUS_R4_01";					// ダーク武防付加４
	public const string GB_WEP_DARK_PLUS_R5_01					= "GB_WEP_DARK_PLUS_R5_01";					// ダーク武防付加５
	/// <summary>
	/// The sword entries split into an element-free HD_ATK row of five ranks and, below it, a BD
	/// grid that places the element between BD and ATK, for example GB_SWD_BD_ICE_ATK_R2_01. Both
	/// rows use the single-digit R rank followed by _01, so together they add 5 + 25 = 30 entries,
	/// and the "GB_SWD_HD_" and "GB_SWD_BD_" prefixes separate the two without overlap.
	/// </summary>
	public const string GB_SWD_HD_ATK_R1_01						= "GB_SWD_HD_ATK_R1_01";					// 剣武器付加１
	public const string GB_SWD_HD_ATK_R2_01						= "GB_SWD_HD_ATK_R2_01";					// 剣武器付加２
	public const string GB_SWD_HD_ATK_R3_01						= "GB_SWD_HD_ATK_R3_01";					// 剣武器付加３
	public const string GB_SWD_HD_ATK_R4_01						= "GB_SWD_HD_ATK_R4_01";					// 剣武器付加４
	public const string GB_SWD_HD_ATK_R5_01						= "GB_SWD_HD_ATK_R5_01";					// 剣武器付加５
	public const string GB_SWD_BD_FIRE_ATK_R1_01				= "GB_SWD_BD_FIRE_ATK_R1_01";				// 剣属性武器付加ファイア１
	public const string GB_SWD_BD_FIRE_ATK_R2_01				= "GB_SWD_BD_FIRE_ATK_R2_01";				// 剣属性武器付加ファイア２
	public const string GB_SWD_BD_FIRE_ATK_R3_01				= "GB_SWD_BD_FIRE_ATK_R3_01";				// 剣属性武器付加ファイア３
	public const string GB_SWD_BD_FIRE_ATK_R4_01				= "GB_SWD_BD_FIRE_ATK_R4_01";				// 剣属性武器付加ファイア４
	public const string GB_SWD_BD_FIRE_ATK_R5_01				= "GB_SWD_BD_FIRE_ATK_R5_01";				// 剣属性武器付加ファイア５
	public const string GB_SWD_BD_ICE_ATK_R1_01					= "GB_SWD_BD_ICE_ATK_R1_01";				// 剣属性武器付加アイス１
	public const string GB_SWD_BD_ICE_ATK_R2_01					= "GB_SWD_BD_ICE_ATK_R2_01";				// 剣属性武器付加アイス２
	public const string GB_SWD_BD_ICE_ATK_R3_01					= "GB_SWD_BD_ICE_ATK_R3_01";				// 剣属性武器付加アイス３
	public const string GB_SWD_BD_ICE_ATK_R4_01					= "GB_SWD_BD_ICE_ATK_R4_01";				// 剣属性武器付加アイス４
	public const string GB_SWD_BD_ICE_ATK_R5_01					= "GB_SWD_BD_ICE_ATK_R5_01";				// 剣属性武器付加アイス５
	public const string GB_SWD_BD_TREE_ATK_R1_01				= "GB_SWD_BD_TREE_ATK_R1_01";				// 剣属性武器付加ツリー１
	public const string GB_SWD_BD_TREE_ATK_R2_01				= "GB_SWD_BD_TREE_ATK_R2_01";				// 剣属性武器付加ツリー２
	public const string GB_SWD_BD_TREE_ATK_R3_01				= "GB_SWD_BD_TREE_ATK_R3_01";				// 剣属性武器付加ツリー３
	public const string GB_SWD_BD_TREE_ATK_R4_01				= "GB_SWD_BD_TREE_ATK_R4_01";				// 剣属性武器付加ツリー４
	public const string GB_SWD_BD_TREE_ATK_R5_01				= "GB_SWD_BD_TREE_ATK_R5_01";				// 剣属性武器付加ツリー５
	public const string GB_SWD_BD_LGHT_ATK_R1_01				= "GB_SWD_BD_LGHT_ATK_R1_01";				// 剣属性武器付加ライト１
	public const string GB_SWD_BD_LGHT_ATK_R2_01				= "GB_SWD_BD_LGHT_ATK_R2_01";				// 剣属性武器付加ライト２
	public const string GB_SWD_BD_LGHT_ATK_R3_01				= "GB_SWD_BD_LGHT_ATK_R3_01";				// 剣属性武器付加ライト３
	public const string GB_SWD_BD_LGHT_ATK_R4_01				= "GB_SWD_BD_LGHT_ATK_R4_01";				// 剣属性武器付加ライト４
	public const string GB_SWD_BD_LGHT_ATK_R5_01				= "GB_SWD_BD_LGHT_ATK_R5_01";				// 剣属性武器付加ライト５
	public const string GB_SWD_BD_DARK_ATK_R1_01				= "GB_SWD_BD_DARK_ATK_R1_01";				// 剣属性武器付加ダーク１
	public const string GB_SWD_BD_DARK_ATK_R2_01				= "GB_SWD_BD_DARK_ATK_R2_01";				// 剣属性武器付加ダーク２
	public const string GB_SWD_BD_DARK_ATK_R3_01				= "GB_SWD_BD_DARK_ATK_R3_01";				// 剣属性武器付加ダーク３
	public const string GB_SWD_BD_DARK_ATK_R4_01				= "GB_SWD_BD_DARK_ATK_R4_01";				// 剣属性武器付加ダーク４
	public const string GB_SWD_BD_DARK_ATK_R5_01				= "GB_SWD_BD_DARK_ATK_R5_01";				// 剣属性武器付加ダーク５
	/// <summary>
	/// Unlike the ranked families, these five all carry R5 and differ only in the trailing counter
	/// _01 to _05. GB_AMR_AL_CGB_R5_03 is therefore the third entry of this rank-5 set, not a
	/// rank-3 entry, and no R1 to R4 variants of CGB exist in the class.
	/// </summary>
	public const string GB_AMR_AL_CGB_R5_01						= "GB_AMR_AL_CGB_R5_01";					// 竜風神獣戦闘バースト追加Lv1
	public const string GB_AMR_AL_CGB_R5_02						= "GB_AMR_AL_CGB_R5_02";					// 竜風神獣戦闘バースト追加Lv2
	public const string GB_AMR_AL_CGB_R5_03						= "GB_AMR_AL_CGB_R5_03";					// 竜風神獣戦闘バースト追加Lv3
	public const string GB_AMR_AL_CGB_R5_04						= "GB_AMR_AL_CGB_R5_04";					// 竜風神獣戦闘バースト追加Lv4
	public const string GB_AMR_AL_CGB_R5_05						= "GB_AMR_AL_CGB_R5_05";					// 竜風神獣戦闘バースト追加Lv5
	/// <summary>
	/// Summon entries form a grid of five elements by five summon tokens, all fixed at R5, for 25
	/// entries. Four tokens, BIRD, DRGN, INCT and GODB, recur under every element. The fifth
	/// differs per element: WTER under FIRE, ICE under ICE, TREE under TREE, LGHT under LGHT and
	/// DARK under DARK. A loop over a shared token list would therefore miss that fifth entry for
	/// each element.
	/// </summary>
	public const string GB_AMR_AL_FIRE_R5_SMN_BIRD				= "GB_AMR_AL_FIRE_R5_SMN_BIRD";				// 祝属性属性召喚追加カランカラン
	public const string GB_AMR_AL_FIRE_R5_SMN_WTER				= "GB_AMR_AL_FIRE_R5_SMN_WTER";				// 祝属性属性召喚追加ウォルロック
	public const string GB_AMR_AL_FIRE_R5_SMN_DRGN				= "GB_AMR_AL_FIRE_R5_SMN_DRGN";				// 祝属性属性召喚追加竜
	public const string GB_AMR_AL_FIRE_R5_SMN_INCT				= "GB_AMR_AL_FIRE_R5_SMN_INCT";				// 祝属性属性召喚追加フィスタイル
	public const string GB_AMR_AL_FIRE_R5_SMN_GODB				= "GB_AMR_AL_FIRE_R5_SMN_GODB";				// 祝属性属性召喚追加三又か
	public const string GB_AMR_AL_ICE_R5_SMN_BIRD				= "GB_AMR_AL_ICE_R5_SMN_BIRD";				// 幻属性属性召喚追加カランカラン
	public const string GB_AMR_AL_ICE_R5_SMN_ICE				= "GB_AMR_AL_ICE_R5_SMN_ICE";				// 幻属性属性召喚追加クリオロイド
	public const string GB_AMR_AL_ICE_R5_SMN_DRGN				= "GB_AMR_AL_ICE_R5_SMN_DRGN";				// 幻属性属性召喚追加竜
	public const string GB_AMR_AL_ICE_R5_SMN_INCT				= "GB_AMR_AL_ICE_R5_SMN_INCT";				// 幻属性属性召喚追加フィスタイル
	public const string GB_AMR_AL_ICE_R5_SMN_GODB				= "GB_AMR_AL_ICE_R5_SMN_GODB";				// 幻属性属性召喚追加三又か
	public const string GB_AMR_AL_TREE_R5_SMN_BIRD				= "GB_AMR_AL_TREE_R5_SMN_BIRD";				// 森属性属性召喚追加カランカラン
	public const string GB_AMR_AL_TREE_R5_SMN_TREE				= "GB_AMR_AL_TREE_R5_SMN_TREE";				// 森属性属性召喚追加ミドボー
	public const string GB_AMR_AL_TREE_R5_SMN_DRGN				= "GB_AMR_AL_TREE_R5_SMN_DRGN";				// 森属性属性召喚追加竜
	public const string GB_AMR_AL_TREE_R5_SMN_INCT				= "GB_AMR_AL_TREE_R5_SMN_INCT";				// 森属性属性召喚追加フィスタイル
	public const string GB_AMR_AL_TREE_R5_SMN_GODB				= "GB_AMR_AL_TREE_R5_SMN_GODB";				// 森属性属性召喚追加三又か
	public const string GB_AMR_AL_LGHT_R5_SMN_BIRD				= "GB_AMR_AL_LGHT_R5_SMN_BIRD";				// 光属性属性召喚追加カランカラン
	public const string GB_AMR_AL_LGHT_R5_SMN_LGHT				= "GB_AMR_AL_LGHT_R5_SMN_LGHT";				// 光属性属性召喚追加ゲープト
	public const string GB_AMR_AL_LGHT_R5_SMN_DRGN				= "GB_AMR_AL_LGHT_R5_SMN_DRGN";				// 光属性属性召喚追加竜
	public const string GB_AMR_AL_LGHT_R5_SMN_INCT				= "GB_AMR_AL_LGHT_R5_SMN_INCT";				// 光属性属性召喚追加フィスタイル
	public const string GB_AMR_AL_LGHT_R5_SMN_GODB				= "GB_AMR_AL_LGHT_R5_SMN_GODB";				// 光属性属性召喚追加三又か
	public const string GB_AMR_AL_DARK_R5_SMN_BIRD				= "GB_AMR_AL_DARK_R5_SMN_BIRD";				// 闇属性属性召喚追加カランカラン
	public const string GB_AMR_AL_DARK_R5_SMN_DARK				= "GB_AMR_AL_DARK_R5_SMN_DARK";				// 闇属性属性召喚追加ダリアン
	public const string GB_AMR_AL_DARK_R5_SMN_DRGN				= "GB_AMR_AL_DARK_R5_SMN_DRGN";				// 闇属性属性召喚追加竜
	public const string GB_AMR_AL_DARK_R5_SMN_INCT				= "GB_AMR_AL_DARK_R5_SMN_INCT";				// 闇属性属性召喚追加フィスタイル
	public const string GB_AMR_AL_DARK_R5_SMN_GODB				= "GB_AMR_AL_DARK_R5_SMN_GODB";				// 闇属性属性召喚追加三又か
	/// <summary>
	/// These five share a meaning but not a token order: the SWD and LNC entries end in _SP_DMG_R5,
	/// while the BOW, HMR and DGR entries put R5 before SP_DMG. Code that builds one of these keys
	/// from a weapon token has to follow each constant's spelling rather than a single template, or
	/// the string it produces matches none of them.
	/// </summary>
	public const string GB_SWD_AL_SP_DMG_R5						= "GB_SWD_AL_SP_DMG_R5";					// 剣系盾防追加R5　特殊ステータス異常時のダメージアップ25％
	public const string GB_LNC_AL_SP_DMG_R5						= "GB_LNC_AL_SP_DMG_R5";					// 槍系盾防追加R5　特殊ステータス異常時のダメージアップ25％
	public const string GB_BOW_AL_R5_SP_DMG						= "GB_BOW_AL_R5_SP_DMG";					// 弓系盾防追加R5　特殊ステータス異常時のダメージアップ25％
	public const string GB_HMR_AL_R5_SP_DMG						= "GB_HMR_AL_R5_SP_DMG";					// ハンマー系盾防追加R5　特殊ステータス異常時のダメージアップ25％
	public const string GB_DGR_AL_R5_SP_DMG						= "GB_DGR_AL_R5_SP_DMG";					// 双剣系盾防追加R5　特殊ステータス異常時のダメージアップ25％
	/// <summary>
	/// The SP_ATK entries are declared out of rank order: R3_01 and R3_02, then R4_01 and R4_02,
	/// then R3_03, then R5_01 to R5_04. Declaration order has no effect on const members, which are
	/// reached only by name, so the order can change freely. Rank 3 ends up with three entries,
	/// rank 4 with two and rank 5 with four, nine in all.
	/// </summary>
	public const string GB_AMR_AL_R3_SP_ATK01					= "GB_AMR_AL_R3_SP_ATK01";					// 開始直後5分間 ダメージ超アップ（＋200％）
	public const string GB_AMR_AL_R3_SP_ATK02					= "GB_AMR_AL_R3_SP_ATK02";					// 開始直後15分間 ダメージアップ（＋50％）
	public const string GB_AMR_AL_R4_SP_ATK01					= "GB_AMR_AL_R4_SP_ATK01";					// 開始直後5分間 ダメージ超超アップ（＋300％）
	public const string GB_AMR_AL_R4_SP_ATK02					= "GB_AMR_AL_R4_SP_ATK02";					// 開始直後15分間 ダメージアップ（＋60％）
	public const string GB_AMR_AL_R3_SP_ATK03					= "GB_AMR_AL_R3_SP_ATK03";					// 斬属性の攻撃スキルのダメージアップ10%(上位of GB_SWD_AL_SP_DMG_R5)
	public const string GB_AMR_AL_R5_SP_ATK01					= "GB_AMR_AL_R5_SP_ATK01";					// 開始直後5分間 ダメージ超超超アップ（＋400％）
	public const string GB_AMR_AL_R5_SP_ATK02					= "GB_AMR_AL_R5_SP_ATK02";					// 開始直後15分間 ダメージアップ（＋70％）
	public const string GB_AMR_AL_R5_SP_ATK03					= "GB_AMR_AL_R5_SP_ATK03";					// スタートゲージ1本分 会心前半回避＆搾り確率アップ(3/4)
	public const string GB_AMR_AL_R5_SP_ATK04					= "GB_AMR_AL_R5_SP_ATK04";					// 開始直後15分間 ダメージアップ（＋80％）
	/// <summary>
	/// The HMR debuff rows are interleaved with the GB_SLP, GB_HIDARUMA, GB_FREEZE, GB_JUBAKU and
	/// GB_SHOCK entries, and each trailing counter starts at a different rank. _01 runs R1 to R5,
	/// _02 runs R2 to R5, _03 to _05 run R3 to R5, and _06 runs R4 to R5. That makes 5 + 4 + 3 + 3
	/// + 3 + 2 = 20 HMR_HD_DEBF constants, so GB_HMR_HD_DEBF_R2_03, for example, is not defined,
	/// and a composed string for it matches nothing here.
	/// </summary>
	public const string GB_HMR_HD_DEBF_R1_01					= "GB_HMR_HD_DEBF_R1_01";					// ハンマー武器デバフ付加１
	public const string GB_HMR_HD_DEBF_R2_01					= "GB_HMR_HD_DEBF_R2_01";					// ハンマー武器デバフ付加２
	public const string GB_HMR_HD_DEBF_R3_01					= "GB_HMR_HD_DEBF_R3_01";					// ハンマー武器デバフ付加３
	public const string GB_HMR_HD_DEBF_R4_01					= "GB_HMR_HD_DEBF_R4_01";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_01					= "GB_HMR_HD_DEBF_R5_01";					// ハンマー武器デバフ付加５
	/// <summary>
	/// GB_SLP has only LV01, as does GB_SHOCK further down, while GB_HIDARUMA, GB_FREEZE and
	/// GB_JUBAKU each have LV01 and LV02. These interleaved names use the two-digit LV form rather
	/// than the R form of the HMR rows around them, so the HMR_HD_DEBF_ prefix cleanly excludes
	/// them.
	/// </summary>
	public const string GB_SLP_LV01								= "GB_SLP_LV01";							// 睡眠デバフ解
	public const string GB_HMR_HD_DEBF_R2_02					= "GB_HMR_HD_DEBF_R2_02";					// ハンマー武器デバフ付加２
	public const string GB_HMR_HD_DEBF_R3_02					= "GB_HMR_HD_DEBF_R3_02";					// ハンマー武器デバフ付加３
	public const string GB_HMR_HD_DEBF_R4_02					= "GB_HMR_HD_DEBF_R4_02";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_02					= "GB_HMR_HD_DEBF_R5_02";					// ハンマー武器デバフ付加５
	public const string GB_HIDARUMA_LV01						= "GB_HIDARUMA_LV01";						// 麻痺デバフ解Lv1(未使用)
	public const string GB_HIDARUMA_LV02						= "GB_HIDARUMA_LV02";						// 麻痺デバフ解Lv2(未使用)
	public const string GB_HMR_HD_DEBF_R3_03					= "GB_HMR_HD_DEBF_R3_03";					// ハンマー武器デバフ付加３
	public const string GB_HMR_HD_DEBF_R4_03					= "GB_HMR_HD_DEBF_R4_03";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_03					= "GB_HMR_HD_DEBF_R5_03";					// ハンマー武器デバフ付加５
	public const string GB_FREEZE_LV01							= "GB_FREEZE_LV01";							// 凍結デバフ解
	public const string GB_FREEZE_LV02							= "GB_FREEZE_LV02";							// 凍結デバフ解Lv2(未使用)
	public const string GB_HMR_HD_DEBF_R3_04					= "GB_HMR_HD_DEBF_R3_04";					// ハンマー武器デバフ付加３
	public const string GB_HMR_HD_DEBF_R4_04					= "GB_HMR_HD_DEBF_R4_04";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_04					= "GB_HMR_HD_DEBF_R5_04";					// ハンマー武器デバフ付加５
	public const string GB_JUBAKU_LV01							= "GB_JUBAKU_LV01";							// 呪縛デバフ解
	public const string GB_JUBAKU_LV02							= "GB_JUBAKU_LV02";							// 呪縛デバフ解Lv2(未使用)
	public const string GB_HMR_HD_DEBF_R3_05					= "GB_HMR_HD_DEBF_R3_05";					// ハンマー武器デバフ付加３
	public const string GB_HMR_HD_DEBF_R4_05					= "GB_HMR_HD_DEBF_R4_05";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_05					= "GB_HMR_HD_DEBF_R5_05";					// ハンマー武器デバフ付加５
	public const string GB_SHOCK_LV01							= "GB_SHOCK_LV01";							// 打突デバフ解
	public const string GB_HMR_HD_DEBF_R4_06					= "GB_HMR_HD_DEBF_R4_06";					// ハンマー武器デバフ付加４
	public const string GB_HMR_HD_DEBF_R5_06					= "GB_HMR_HD_DEBF_R5_06";					// ハンマー武器デバフ付加５
	/// <summary>
	/// SHB_AL_DEBF and HLD_AL_DEBF both put AL rather than HD or BD after the weapon token, and
	/// both run R1 to R5 with the _01 counter. Both end their middle part in _DEBF_R, which the
	/// HMR_HD_DEBF rows also contain, so a substring test on "_DEBF_R" returns these ten together
	/// with all twenty HMR rows.
	/// </summary>
	public const string GB_SHB_AL_DEBF_R1_01					= "GB_SHB_AL_DEBF_R1_01";					// 盾大防追加バースト報酬１
	public const string GB_SHB_AL_DEBF_R2_01					= "GB_SHB_AL_DEBF_R2_01";					// 盾大防追加バースト報酬２
	public const string GB_SHB_AL_DEBF_R3_01					= "GB_SHB_AL_DEBF_R3_01";					// 盾大防追加バースト報酬３
	public const string GB_SHB_AL_DEBF_R4_01					= "GB_SHB_AL_DEBF_R4_01";					// 盾大防追加バースト報酬４
	public const string GB_SHB_AL_DEBF_R5_01					= "GB_SHB_AL_DEBF_R5_01";					// 盾大防追加バースト報酬５
	public const string GB_HLD_AL_DEBF_R1_01					= "GB_HLD_AL_DEBF_R1_01";					// 逆間防追加R1　デバフ解
	public const string GB_HLD_AL_DEBF_R2_01					= "GB_HLD_AL_DEBF_R2_01";					// 逆間防追加R2　デバフ解
	public const string GB_HLD_AL_DEBF_R3_01					= "GB_HLD_AL_DEBF_R3_01";					// 逆間防追加R3　デバフ解
	public const string GB_HLD_AL_DEBF_R4_01					= "GB_HLD_AL_DEBF_R4_01";					// 逆間防追加R4　デバフ解
	public const string GB_HLD_AL_DEBF_R5_01					= "GB_HLD_AL_DEBF_R5_01";					// 逆間防追加R5　デバフ解
	/// <summary>
	/// From here the rows come in pairs: a weapon row with HD or BD after the weapon token, then an
	/// AMR_AL row using the same effect token, as with HEAL, BUFF, HSTE, RSST and DFUP. Each row
	/// holds ranks R1 to R5 with _01. The element grids interrupt the pairs at two points, so
	/// matching rows are not always adjacent in the file.
	/// </summary>
	public const string GB_LNC_HD_HEAL_R1_01					= "GB_LNC_HD_HEAL_R1_01";					// 槍武器回復付加１
	public const string GB_LNC_HD_HEAL_R2_01					= "GB_LNC_HD_HEAL_R2_01";					// 槍武器回復付加２
	public const string GB_LNC_HD_HEAL_R3_01					= "GB_LNC_HD_HEAL_R3_01";					// 槍武器回復付加３
	public const string GB_LNC_HD_HEAL_R4_01					= "GB_LNC_HD_HEAL_R4_01";					// 槍武器回復付加４
	public const string GB_LNC_HD_HEAL_R5_01					= "GB_LNC_HD_HEAL_R5_01";					// 槍武器回復付加５
	public const string GB_AMR_AL_HEAL_R1_01					= "GB_AMR_AL_HEAL_R1_01";					// 竜騎士装備追加回復バースト報酬１
	public const string GB_AMR_AL_HEAL_R2_01					= "GB_AMR_AL_HEAL_R2_01";					// 竜騎士装備追加回復バースト報酬２
	public const string GB_AMR_AL_HEAL_R3_01					= "GB_AMR_AL_HEAL_R3_01";					// 竜騎士装備追加回復バースト報酬３
	public const string GB_AMR_AL_HEAL_R4_01					= "GB_AMR_AL_HEAL_R4_01";					// 竜騎士装備追加回復バースト報酬４
	public const string GB_AMR_AL_HEAL_R5_01					= "GB_AMR_AL_HEAL_R5_01";					// 竜騎士装備追加回復バースト報酬５
	public const string GB_BOW_HD_BUFF_R1_01					= "GB_BOW_HD_BUFF_R1_01";					// 弓武器バフ付加１
	public const string GB_BOW_HD_BUFF_R2_01					= "GB_BOW_HD_BUFF_R2_01";					// 弓武器バフ付加２
	public const string GB_BOW_HD_BUFF_R3_01					= "GB_BOW_HD_BUFF_R3_01";					// 弓武器バフ付加３
	public const string GB_BOW_HD_BUFF_R4_01					= "GB_BOW_HD_BUFF_R4_01";					// 弓武器バフ付加４
	public const string GB_BOW_HD_BUFF_R5_01					= "GB_BOW_HD_BUFF_R5_01";					// 弓武器バフ付加５
	public const string GB_AMR_AL_BUFF_R1_01					= "GB_AMR_AL_BUFF_R1_01";					// 竜騎士盾防追加防御バースト報酬１
	public const string GB_AMR_AL_BUFF_R2_01					= "GB_AMR_AL_BUFF_R2_01";					// 竜騎士盾防追加防御バースト報酬２
	public const string GB_AMR_AL_BUFF_R3_01					= "GB_AMR_AL_BUFF_R3_01";					// 竜騎士盾防追加防御バースト報酬３
	public const string GB_AMR_AL_BUFF_R4_01					= "GB_AMR_AL_BUFF_R4_01";					// 竜騎士盾防追加防御バースト報酬４
	public const string GB_AMR_AL_BUFF_R5_01					= "GB_AMR_AL_BUFF_R5_01";					// 竜騎士盾防追加防御バースト報酬５
	/// <summary>
	/// The HN grids switch from R ranks to zero-padded LV01 to LV05, with five elements by five
	/// levels, 25 entries per grid, and they move the element token to the front, right after GB_.
	/// A level built from an integer needs two digits: "GB_TREE_ATK_HN_ALL_LV" + 4.ToString("D2")
	/// equals GB_TREE_ATK_HN_ALL_LV04. Plain concatenation of 4 would give a string ending in LV4
	/// and match nothing.
	/// </summary>
	public const string GB_FIRE_ATK_HN_ALL_LV01					= "GB_FIRE_ATK_HN_ALL_LV01";				// ハンター団攻撃ファイアＬＶ１
	public const string GB_FIRE_ATK_HN_ALL_LV02					= "GB_FIRE_ATK_HN_ALL_LV02";				// ハンター団攻撃ファイアＬＶ２
	public const string GB_FIRE_ATK_HN_ALL_LV03					= "GB_FIRE_ATK_HN_ALL_LV03";				// ハンター団攻撃ファイアＬＶ３
	public const string GB_FIRE_ATK_HN_ALL_LV04					= "GB_FIRE_ATK_HN_ALL_LV04";				// ハンター団攻撃ファイアＬＶ４
	public const string GB_FIRE_ATK_HN_ALL_LV05					= "GB_FIRE_ATK_HN_ALL_LV05";				// ハンター団攻撃ファイアＬＶ５
	public const string GB_ICE_ATK_HN_ALL_LV01					= "GB_ICE_ATK_HN_ALL_LV01";					// ハンター団攻撃アイスＬＶ１
	public const string GB_ICE_ATK_HN_ALL_LV02					= "GB_ICE_ATK_HN_ALL_LV02";					// ハンター団攻撃アイスＬＶ２
	public const string GB_ICE_ATK_HN_ALL_LV03					= "GB_ICE_ATK_HN_ALL_LV03";					// ハンター団攻撃アイスＬＶ３
	public const string GB_ICE_ATK_HN_ALL_LV04					= "GB_ICE_ATK_HN_ALL_LV04";					// ハンター団攻撃アイスＬＶ４
	public const string GB_ICE_ATK_HN_ALL_LV05					= "GB_ICE_ATK_HN_ALL_LV05";					// ハンター団攻撃アイスＬＶ５
	public const string GB_TREE_ATK_HN_ALL_LV01					= "GB_TREE_ATK_HN_ALL_LV01";				// ハンター団攻撃ツリーＬＶ１
	public const string GB_TREE_ATK_HN_ALL_LV02					= "GB_TREE_ATK_HN_ALL_LV02";				// ハンター団攻撃ツリーＬＶ２
	public const string GB_TREE_ATK_HN_ALL_LV03					= "GB_TREE_ATK_HN_ALL_LV03";				// ハンター団攻撃ツリーＬＶ３
	public const string GB_TREE_ATK_HN_ALL_LV04					= "GB_TREE_ATK_HN_ALL_LV04";				// ハンター団攻撃ツリーＬＶ４
	public const string GB_TREE_ATK_HN_ALL_LV05					= "GB_TREE_ATK_HN_ALL_LV05";				// ハンター団攻撃ツリーＬＶ５
	public const string GB_LGHT_ATK_HN_ALL_LV01					= "GB_LGHT_ATK_HN_ALL_LV01";				// ハンター団攻撃ライトＬＶ１
	public const string GB_LGHT_ATK_HN_ALL_LV02					= "GB_LGHT_ATK_HN_ALL_LV02";				// ハンター団攻撃ライトＬＶ２
	public const string GB_LGHT_ATK_HN_ALL_LV03					= "GB_LGHT_ATK_HN_ALL_LV03";				// ハンター団攻撃ライトＬＶ３
	public const string GB_LGHT_ATK_HN_ALL_LV04					= "GB_LGHT_ATK_HN_ALL_LV04";				// ハンター団攻撃ライトＬＶ４
	public const string GB_LGHT_ATK_HN_ALL_LV05					= "GB_LGHT_ATK_HN_ALL_LV05";				// ハンター団攻撃ライトＬＶ５
	public const string GB_DARK_ATK_HN_ALL_LV01					= "GB_DARK_ATK_HN_ALL_LV01";				// ハンター団攻撃ダークＬＶ１
	public const string GB_DARK_ATK_HN_ALL_LV02					= "GB_DARK_ATK_HN_ALL_LV02";				// ハンター団攻撃ダークＬＶ２
	public const string GB_DARK_ATK_HN_ALL_LV03					= "GB_DARK_ATK_HN_ALL_LV03";				// ハンター団攻撃ダークＬＶ３
	public const string GB_DARK_ATK_HN_ALL_LV04					= "GB_DARK_ATK_HN_ALL_LV04";				// ハンター団攻撃ダークＬＶ４
	public const string GB_DARK_ATK_HN_ALL_LV05					= "GB_DARK_ATK_HN_ALL_LV05";				// ハンター団攻撃ダークＬＶ５
	/// <summary>
	/// The SELF grid mirrors the ALL grid above, with SELF in place of ALL and the same element
	/// order and levels, another 25 entries. A substring test for "_HN_ALL_" versus "_HN_SELF_"
	/// separates the two sets, since neither token occurs inside the other.
	/// </summary>
	public const string GB_FIRE_ATK_HN_SELF_LV01				= "GB_FIRE_ATK_HN_SELF_LV01";				// ハンター団自キャラ攻撃ファイアＬＶ１
	public const string GB_FIRE_ATK_HN_SELF_LV02				= "GB_FIRE_ATK_HN_SELF_LV02";				// ハンター団自キャラ攻撃ファイアＬＶ２
	public const string GB_FIRE_ATK_HN_SELF_LV03				= "GB_FIRE_ATK_HN_SELF_LV03";				// ハンター団自キャラ攻撃ファイアＬＶ３
	public const string GB_FIRE_ATK_HN_SELF_LV04				= "GB_FIRE_ATK_HN_SELF_LV04";				// ハンター団自キャラ攻撃ファイアＬＶ４
	public const string GB_FIRE_ATK_HN_SELF_LV05				= "GB_FIRE_ATK_HN_SELF_LV05";				// ハンター団自キャラ攻撃ファイアＬＶ５
	public const string GB_ICE_ATK_HN_SELF_LV01					= "GB_ICE_ATK_HN_SELF_LV01";				// ハンター団自キャラ攻撃アイスＬＶ１
	public const string GB_ICE_ATK_HN_SELF_LV02					= "GB_ICE_ATK_HN_SELF_LV02";				// ハンター団自キャラ攻撃アイスＬＶ２
	public const string GB_ICE_ATK_HN_SELF_LV03					= "GB_ICE_ATK_HN_SELF_LV03";				// ハンター団自キャラ攻撃アイスＬＶ３
	public const string GB_ICE_ATK_HN_SELF_LV04					= "GB_ICE_ATK_HN_SELF_LV04";				// ハンター団自キャラ攻撃アイスＬＶ４
	public const string GB_ICE_ATK_HN_SELF_LV05					= "GB_ICE_ATK_HN_SELF_LV05";				// ハンター団自キャラ攻撃アイスＬＶ５
	public const string GB_TREE_ATK_HN_SELF_LV01				= "GB_TREE_ATK_HN_SELF_LV01";				// ハンター団自キャラ攻撃ツリーＬＶ１
	public const string GB_TREE_ATK_HN_SELF_LV02				= "GB_TREE_ATK_HN_SELF_LV02";				// ハンター団自キャラ攻撃ツリーＬＶ２
	public const string GB_TREE_ATK_HN_SELF_LV03				= "GB_TREE_ATK_HN_SELF_LV03";				// ハンター団自キャラ攻撃ツリーＬＶ３
	public const string GB_TREE_ATK_HN_SELF_LV04				= "GB_TREE_ATK_HN_SELF_LV04";				// ハンター団自キャラ攻撃ツリーＬＶ４
	public const string GB_TREE_ATK_HN_SELF_LV05				= "GB_TREE_ATK_HN_SELF_LV05";				// ハンター団自キャラ攻撃ツリーＬＶ５
	public const string GB_LGHT_ATK_HN_SELF_LV01				= "GB_LGHT_ATK_HN_SELF_LV01";				// ハンター団自キャラ攻撃ライトＬＶ１
	public const string GB_LGHT_ATK_HN_SELF_LV02				= "GB_LGHT_ATK_HN_SELF_LV02";				// ハンター団自キャラ攻撃ライトＬＶ２
	public const string GB_LGHT_ATK_HN_SELF_LV03				= "GB_LGHT_ATK_HN_SELF_LV03";				// ハンター団自キャラ攻撃ライトＬＶ３
	public const string GB_LGHT_ATK_HN_SELF_LV04				= "GB_LGHT_ATK_HN_SELF_LV04";				// ハンター団自キャラ攻撃ライトＬＶ４
	public const string GB_LGHT_ATK_HN_SELF_LV05				= "GB_LGHT_ATK_HN_SELF_LV05";				// ハンター団自キャラ攻撃ライトＬＶ５
	public const string GB_DARK_ATK_HN_SELF_LV01				= "GB_DARK_ATK_HN_SELF_LV01";				// ハンター団自キャラ攻撃ダークＬＶ１
	public const string GB_DARK_ATK_HN_SELF_LV02				= "GB_DARK_ATK_HN_SELF_LV02";				// ハンター団自キャラ攻撃ダークＬＶ２
	public const string GB_DARK_ATK_HN_SELF_LV03				= "GB_DARK_ATK_HN_SELF_LV03";				// ハンター団自キャラ攻撃ダークＬＶ３
	public const string GB_DARK_ATK_HN_SELF_LV04				= "GB_DARK_ATK_HN_SELF_LV04";				// ハンター団自キャラ攻撃ダークＬＶ４
	public const string GB_DARK_ATK_HN_SELF_LV05				= "GB_DARK_ATK_HN_SELF_LV05";				// ハンター団自キャラ攻撃ダークＬＶ５
	/// <summary>
	/// DGR_HD_HSTE and AMR_AL_HSTE form the next weapon and AMR pair, each five entries from R1 to
	/// R5 with _01. The pair shares the HSTE token, and no other constant contains it, so a search
	/// for "_HSTE_R" returns exactly these ten.
	/// </summary>
	public const string GB_DGR_HD_HSTE_R1_01					= "GB_DGR_HD_HSTE_R1_01";					// 双剣武器加速付加１
	public const string GB_DGR_HD_HSTE_R2_01					= "GB_DGR_HD_HSTE_R2_01";					// 双剣武器加速付加２
	public const string GB_DGR_HD_HSTE_R3_01					= "GB_DGR_HD_HSTE_R3_01";					// 双剣武器加速付加３
	public const string GB_DGR_HD_HSTE_R4_01					= "GB_DGR_HD_HSTE_R4_01";					// 双剣武器加速付加４
	public const string GB_DGR_HD_HSTE_R5_01					= "GB_DGR_HD_HSTE_R5_01";					// 双剣武器加速付加５
	public const string GB_AMR_AL_HSTE_R1_01					= "GB_AMR_AL_HSTE_R1_01";					// 剣士装備追加加速バースト報酬１
	public const string GB_AMR_AL_HSTE_R2_01					= "GB_AMR_AL_HSTE_R2_01";					// 剣士装備追加加速バースト報酬２
	public const string GB_AMR_AL_HSTE_R3_01					= "GB_AMR_AL_HSTE_R3_01";					// 剣士装備追加加速バースト報酬３
	public const string GB_AMR_AL_HSTE_R4_01					= "GB_AMR_AL_HSTE_R4_01";					// 剣士装備追加加速バースト報酬４
	public const string GB_AMR_AL_HSTE_R5_01					= "GB_AMR_AL_HSTE_R5_01";					// 剣士装備追加加速バースト報酬５
	/// <summary>
	/// RSST and DFUP follow the same pairing, but their weapon rows use BD rather than HD after the
	/// weapon token. GB_HMR_BD_RSST_R1_01 and GB_LNC_BD_DFUP_R1_01 correspond to
	/// GB_AMR_AL_RSST_R1_01 and GB_AMR_AL_DFUP_R1_01, and again only ranks 1 to 5 exist for any of
	/// the four rows.
	/// </summary>
	public const string GB_HMR_BD_RSST_R1_01					= "GB_HMR_BD_RSST_R1_01";					// ハンマー属性付加報酬１
	public const string GB_HMR_BD_RSST_R2_01					= "GB_HMR_BD_RSST_R2_01";					// ハンマー属性付加報酬２
	public const string GB_HMR_BD_RSST_R3_01					= "GB_HMR_BD_RSST_R3_01";					// ハンマー属性付加報酬３
	public const string GB_HMR_BD_RSST_R4_01					= "GB_HMR_BD_RSST_R4_01";					// ハンマー属性付加報酬４
	public const string GB_HMR_BD_RSST_R5_01					= "GB_HMR_BD_RSST_R5_01";					// ハンマー属性付加報酬５
	public const string GB_AMR_AL_RSST_R1_01					= "GB_AMR_AL_RSST_R1_01";					// ハンター防具盾防バースト追加報酬１
	public const string GB_AMR_AL_RSST_R2_01					= "GB_AMR_AL_RSST_R2_01";					// ハンター防具盾防バースト追加報酬２
	public const string GB_AMR_AL_RSST_R3_01					= "GB_AMR_AL_RSST_R3_01";					// ハンター防具盾防バースト追加報酬３
	public const string GB_AMR_AL_RSST_R4_01					= "GB_AMR_AL_RSST_R4_01";					// ハンター防具盾防バースト追加報酬４
	public const string GB_AMR_AL_RSST_R5_01					= "GB_AMR_AL_RSST_R5_01";					// ハンター防具盾防バースト追加報酬５
	public const string GB_LNC_BD_DFUP_R1_01					= "GB_LNC_BD_DFUP_R1_01";					// 槍属性付加防御付加報酬１
	public const string GB_LNC_BD_DFUP_R2_01					= "GB_LNC_BD_DFUP_R2_01";					// 槍属性付加防御付加報酬２
	public const string GB_LNC_BD_DFUP_R3_01					= "GB_LNC_BD_DFUP_R3_01";					// 槍属性付加防御付加報酬３
	public const string GB_LNC_BD_DFUP_R4_01					= "GB_LNC_BD_DFUP_R4_01";					// 槍属性付加防御付加報酬４
	public const string GB_LNC_BD_DFUP_R5_01					= "GB_LNC_BD_DFUP_R5_01";					// 槍属性付加防御付加報酬５
	public const string GB_AMR_AL_DFUP_R1_01					= "GB_AMR_AL_DFUP_R1_01";					// 騎士防具盾防バースト追加報酬１
	public const string GB_AMR_AL_DFUP_R2_01					= "GB_AMR_AL_DFUP_R2_01";					// 騎士防具盾防バースト追加報酬２
	public const string GB_AMR_AL_DFUP_R3_01					= "GB_AMR_AL_DFUP_R3_01";					// 騎士防具盾防バースト追加報酬３
	public const string GB_AMR_AL_DFUP_R4_01					= "GB_AMR_AL_DFUP_R4_01";					// 騎士防具盾防バースト追加報酬４
	public const string GB_AMR_AL_DFUP_R5_01					= "GB_AMR_AL_DFUP_R5_01";					// 騎士防具盾防バースト追加報酬５
	/// <summary>
	/// The DEF grids repeat the layout of the ATK grids with DEF in place of ATK: ALL first, then
	/// SELF, each with five elements and LV01 to LV05. For any element and level, the ATK and DEF
	/// keys differ only in that three-letter token, for example GB_DARK_ATK_HN_SELF_LV02 against
	/// GB_DARK_DEF_HN_SELF_LV02.
	/// </summary>
	public const string GB_FIRE_DEF_HN_ALL_LV01					= "GB_FIRE_DEF_HN_ALL_LV01";				// ハンター団防御ファイアＬＶ１
	public const string GB_FIRE_DEF_HN_ALL_LV02					= "GB_FIRE_DEF_HN_ALL_LV02";				// ハンター団防御ファイアＬＶ２
	public const string GB_FIRE_DEF_HN_ALL_LV03					= "GB_FIRE_DEF_HN_ALL_LV03";				// ハンター団防御ファイアＬＶ３
	public const string GB_FIRE_DEF_HN_ALL_LV04					= "GB_FIRE_DEF_HN_ALL_LV04";				// ハンター団防御ファイアＬＶ４
	public const string GB_FIRE_DEF_HN_ALL_LV05					= "GB_FIRE_DEF_HN_ALL_LV05";				// ハンター団防御ファイアＬＶ５
	public const string GB_ICE_DEF_HN_ALL_LV01					= "GB_ICE_DEF_HN_ALL_LV01";					// ハンター団防御アイスＬＶ１
	public const string GB_ICE_DEF_HN_ALL_LV02					= "GB_ICE_DEF_HN_ALL_LV02";					// ハンター団防御アイスＬＶ２
	public const string GB_ICE_DEF_HN_ALL_LV03					= "GB_ICE_DEF_HN_ALL_LV03";					// ハンター団防御アイスＬＶ３
	public const string GB_ICE_DEF_HN_ALL_LV04					= "GB_ICE_DEF_HN_ALL_LV04";					// ハンター団防御アイスＬＶ４
	public const string GB_ICE_DEF_HN_ALL_LV05					= "GB_ICE_DEF_HN_ALL_LV05";					// ハンター団防御アイスＬＶ５
	public const string GB_TREE_DEF_HN_ALL_LV01					= "GB_TREE_DEF_HN_ALL_LV01";				// ハンター団防御ツリーＬＶ１
	public const string GB_TREE_DEF_HN_ALL_LV02					= "GB_TREE_DEF_HN_ALL_LV02";				// ハンター団防御ツリーＬＶ２
	public const string GB_TREE_DEF_HN_ALL_LV03					= "GB_TREE_DEF_HN_ALL_LV03";				// ハンター団防御ツリーＬＶ３
	public const string GB_TREE_DEF_HN_ALL_LV04					= "GB_TREE_DEF_HN_ALL_LV04";				// ハンター団防御ツリーＬＶ４
	public const string GB_TREE_DEF_HN_ALL_LV05					= "GB_TREE_DEF_HN_ALL_LV05";				// ハンター団防御ツリーＬＶ５
	public const string GB_LGHT_DEF_HN_ALL_LV01					= "GB_LGHT_DEF_HN_ALL_LV01";				// ハンター団防御ライトＬＶ１
	public const string GB_LGHT_DEF_HN_ALL_LV02					= "GB_LGHT_DEF_HN_ALL_LV02";				// ハンター団防御ライトＬＶ２
	public const string GB_LGHT_DEF_HN_ALL_LV03					= "GB_LGHT_DEF_HN_ALL_LV03";				// ハンター団防御ライトＬＶ３
	public const string GB_LGHT_DEF_HN_ALL_LV04					= "GB_LGHT_DEF_HN_ALL_LV04";				// ハンター団防御ライトＬＶ４
	public const string GB_LGHT_DEF_HN_ALL_LV05					= "GB_LGHT_DEF_HN_ALL_LV05";				// ハンター団防御ライトＬＶ５
	public const string GB_DARK_DEF_HN_ALL_LV01					= "GB_DARK_DEF_HN_ALL_LV01";				// ハンター団防御ダークＬＶ１
	public const string GB_DARK_DEF_HN_ALL_LV02					= "GB_DARK_DEF_HN_ALL_LV02";				// ハンター団防御ダークＬＶ２
	public const string GB_DARK_DEF_HN_ALL_LV03					= "GB_DARK_DEF_HN_ALL_LV03";				// ハンター団防御ダークＬＶ３
	public const string GB_DARK_DEF_HN_ALL_LV04					= "GB_DARK_DEF_HN_ALL_LV04";				// ハンター団防御ダークＬＶ４
	public const string GB_DARK_DEF_HN_ALL_LV05					= "GB_DARK_DEF_HN_ALL_LV05";				// ハンター団防御ダークＬＶ５
	/// <summary>
	/// This DEF SELF grid is the fourth 25-entry HN block, so across ATK/DEF and ALL/SELF the
	/// blocks hold 100 constants. Each combination of element, ATK or DEF, and ALL or SELF maps to
	/// exactly one five-level ladder, 5 × 2 × 2 = 20 ladders.
	/// </summary>
	public const string GB_FIRE_DEF_HN_SELF_LV01				= "GB_FIRE_DEF_HN_SELF_LV01";				// ハンター団自キャラ防御ファイアＬＶ１
	public const string GB_FIRE_DEF_HN_SELF_LV02				= "GB_FIRE_DEF_HN_SELF_LV02";				// ハンター団自キャラ防御ファイアＬＶ２
	public const string GB_FIRE_DEF_HN_SELF_LV03				= "GB_FIRE_DEF_HN_SELF_LV03";				// ハンター団自キャラ防御ファイアＬＶ３
	public const string GB_FIRE_DEF_HN_SELF_LV04				= "GB_FIRE_DEF_HN_SELF_LV04";				// ハンター団自キャラ防御ファイアＬＶ４
	public const string GB_FIRE_DEF_HN_SELF_LV05				= "GB_FIRE_DEF_HN_SELF_LV05";				// ハンター団自キャラ防御ファイアＬＶ５
	public const string GB_ICE_DEF_HN_SELF_LV01					= "GB_ICE_DEF_HN_SELF_LV01";				// ハンター団自キャラ防御アイスＬＶ１
	public const string GB_ICE_DEF_HN_SELF_LV02					= "GB_ICE_DEF_HN_SELF_LV02";				// ハンター団自キャラ防御アイスＬＶ２
	public const string GB_ICE_DEF_HN_SELF_LV03					= "GB_ICE_DEF_HN_SELF_LV03";				// ハンター団自キャラ防御アイスＬＶ３
	public const string GB_ICE_DEF_HN_SELF_LV04					= "GB_ICE_DEF_HN_SELF_LV04";				// ハンター団自キャラ防御アイスＬＶ４
	public const string GB_ICE_DEF_HN_SELF_LV05					= "GB_ICE_DEF_HN_SELF_LV05";				// ハンター団自キャラ防御アイスＬＶ５
	public const string GB_TREE_DEF_HN_SELF_LV01				= "GB_TREE_DEF_HN_SELF_LV01";				// ハンター団自キャラ防御ツリーＬＶ１
	public const string GB_TREE_DEF_HN_SELF_LV02				= "GB_TREE_DEF_HN_SELF_LV02";				// ハンター団自キャラ防御ツリーＬＶ２
	public const string GB_TREE_DEF_HN_SELF_LV03				= "GB_TREE_DEF_HN_SELF_LV03";				// ハンター団自キャラ防御ツリーＬＶ３
	public const string GB_TREE_DEF_HN_SELF_LV04				= "GB_TREE_DEF_HN_SELF_LV04";				// ハンター団自キャラ防御ツリーＬＶ４
	public const string GB_TREE_DEF_HN_SELF_LV05				= "GB_TREE_DEF_HN_SELF_LV05";				// ハンター団自キャラ防御ツリーＬＶ５
	public const string GB_LGHT_DEF_HN_SELF_LV01				= "GB_LGHT_DEF_HN_SELF_LV01";				// ハンター団自キャラ防御ライトＬＶ１
	public const string GB_LGHT_DEF_HN_SELF_LV02				= "GB_LGHT_DEF_HN_SELF_LV02";				// ハンター団自キャラ防御ライトＬＶ２
	public const string GB_LGHT_DEF_HN_SELF_LV03				= "GB_LGHT_DEF_HN_SELF_LV03";				// ハンター団自キャラ防御ライトＬＶ３
	public const string GB_LGHT_DEF_HN_SELF_LV04				= "GB_LGHT_DEF_HN_SELF_LV04";				// ハンター団自キャラ防御ライトＬＶ４
	public const string GB_LGHT_DEF_HN_SELF_LV05				= "GB_LGHT_DEF_HN_SELF_LV05";				// ハンター団自キャラ防御ライトＬＶ５
	public const string GB_DARK_DEF_HN_SELF_LV01				= "GB_DARK_DEF_HN_SELF_LV01";				// ハンター団自キャラ防御ダークＬＶ１
	public const string GB_DARK_DEF_HN_SELF_LV02				= "GB_DARK_DEF_HN_SELF_LV02";				// ハンター団自キャラ防御ダークＬＶ２
	public const string GB_DARK_DEF_HN_SELF_LV03				= "GB_DARK_DEF_HN_SELF_LV03";				// ハンター団自キャラ防御ダークＬＶ３
	public const string GB_DARK_DEF_HN_SELF_LV04				= "GB_DARK_DEF_HN_SELF_LV04";				// ハンター団自キャラ防御ダークＬＶ４
	public const string GB_DARK_DEF_HN_SELF_LV05				= "GB_DARK_DEF_HN_SELF_LV05";				// ハンター団自キャラ防御ダークＬＶ５
	/// <summary>
	/// BOW_BD_CRUP is the last weapon row of the paired run, with ranks R1 to R5 and the _01
	/// counter, and the next row is the AMR_AL row that shares its effect token.
	/// </summary>
	public const string GB_BOW_BD_CRUP_R1_01					= "GB_BOW_BD_CRUP_R1_01";					// 弓属性付加会心率１
	public const string GB_BOW_BD_CRUP_R2_01					= "GB_BOW_BD_CRUP_R2_01";					// 弓属性付加会心率２
	public const string GB_BOW_BD_CRUP_R3_01					= "GB_BOW_BD_CRUP_R3_01";					// 弓属性付加会心率３
	public const string GB_BOW_BD_CRUP_R4_01					= "GB_BOW_BD_CRUP_R4_01";					// 弓属性付加会心率４
	public const string GB_BOW_BD_CRUP_R5_01					= "GB_BOW_BD_CRUP_R5_01";					// 弓属性付加会心率５
	public const string GB_AMR_AL_CRUP_R1_01					= "GB_AMR_AL_CRUP_R1_01";					// 操虫防具会心率追加報酬１
	public const string GB_AMR_AL_CRUP_R2_01					= "GB_AMR_AL_CRUP_R2_01";					// 操虫防具会心率追加報酬２
	public const string GB_AMR_AL_CRUPR3_01						= "GB_AMR_AL_CRUPR3_01";					// 操虫防具会心率追加報酬３
	public const string GB_AMR_AL_CRUP_R4_01					= "GB_AMR_AL_CRUP_R4_01";					// 操虫防具会心率追加報酬４
	public const string GB_AMR_AL_CRUP_R5_01					= "GB_AMR_AL_CRUP_R5_01";					// 操虫防具会心率追加報酬５
	/// <summary>
	/// DGR_BD_ADOT has five counters rather than one. _01 and _02 each cover R1 to R5, while _03,
	/// _04 and _05 exist only for R4 and R5, giving 5 + 5 + 2 + 2 + 2 = 16 entries.
	/// GB_DGR_BD_ADOT_R3_03 is therefore not defined, and any lookup that steps through counters
	/// has to know which ranks carry them.
	/// </summary>
	public const string GB_DGR_BD_ADOT_R1_01					= "GB_DGR_BD_ADOT_R1_01";					// 双剣属性付加攻撃力報酬１
	public const string GB_DGR_BD_ADOT_R2_01					= "GB_DGR_BD_ADOT_R2_01";					// 双剣属性付加攻撃力報酬２
	public const string GB_DGR_BD_ADOT_R3_01					= "GB_DGR_BD_ADOT_R3_01";					// 双剣属性付加攻撃力報酬３
	public const string GB_DGR_BD_ADOT_R4_01					= "GB_DGR_BD_ADOT_R4_01";					// 双剣属性付加攻撃力報酬４
	public const string GB_DGR_BD_ADOT_R5_01					= "GB_DGR_BD_ADOT_R5_01";					// 双剣属性付加攻撃力報酬５
	public const string GB_DGR_BD_ADOT_R1_02					= "GB_DGR_BD_ADOT_R1_02";					// 双剣属性付加攻撃力報酬１
	public const string GB_DGR_BD_ADOT_R2_02					= "GB_DGR_BD_ADOT_R2_02";					// 双剣属性付加攻撃力報酬２
	public const string GB_DGR_BD_ADOT_R3_02					= "GB_DGR_BD_ADOT_R3_02";					// 双剣属性付加攻撃力報酬３
	public const string GB_DGR_BD_ADOT_R4_02					= "GB_DGR_BD_ADOT_R4_02";					// 双剣属性付加攻撃力報酬４
	public const string GB_DGR_BD_ADOT_R5_02					= "GB_DGR_BD_ADOT_R5_02";					// 双剣属性付加攻撃力報酬５
	public const string GB_DGR_BD_ADOT_R4_03					= "GB_DGR_BD_ADOT_R4_03";					// 双剣属性付加攻撃力報酬４
	public const string GB_DGR_BD_ADOT_R5_03					= "GB_DGR_BD_ADOT_R5_03";					// 双剣属性付加攻撃力報酬５
	public const string GB_DGR_BD_ADOT_R4_04					= "GB_DGR_BD_ADOT_R4_04";					// 双剣属性付加攻撃力報酬４
	public const string GB_DGR_BD_ADOT_R5_04					= "GB_DGR_BD_ADOT_R5_04";					// 双剣属性付加攻撃力報酬５
	public const string GB_DGR_BD_ADOT_R4_05					= "GB_DGR_BD_ADOT_R4_05";					// 双剣属性付加攻撃力報酬４
	public const string GB_DGR_BD_ADOT_R5_05					= "GB_DGR_BD_ADOT_R5_05";					// 双剣属性付加攻撃力報酬５
	/// <summary>
	/// From here up to the AU_BRK entries, each family is a plain ladder of five, LV01 to LV05,
	/// with no weapon, element or rank token. There are twenty such ladders from CURE through
	/// HP_ABSORPTION, 100 constants in all, and the two-digit level is the only part that changes
	/// within a ladder.
	/// </summary>
	public const string GB_CURE_LV01							= "GB_CURE_LV01";							// 回復Ｌｖ１
	public const string GB_CURE_LV02							= "GB_CURE_LV02";							// 回復Ｌｖ２
	public const string GB_CURE_LV03							= "GB_CURE_LV03";							// 回復Ｌｖ３
	public const string GB_CURE_LV04							= "GB_CURE_LV04";							// 回復Ｌｖ４
	public const string GB_CURE_LV05							= "GB_CURE_LV05";							// 回復Ｌｖ５
	/// <summary>
	/// STSUP_PURGE and CLR_STS_DWN both contain the letters STS, in different positions. A
	/// substring search for "STS" finds both ladders, ten entries, and no other constant in the
	/// class.
	/// </summary>
	public const string GB_STSUP_PURGE_LV01						= "GB_STSUP_PURGE_LV01";					// 強化状態解除Lv1
	public const string GB_STSUP_PURGE_LV02						= "GB_STSUP_PURGE_LV02";					// 強化状態解除Lv2
	public const string GB_STSUP_PURGE_LV03						= "GB_STSUP_PURGE_LV03";					// 強化状態解除Lv3
	public const string GB_STSUP_PURGE_LV04						= "GB_STSUP_PURGE_LV04";					// 強化状態解除Lv4
	public const string GB_STSUP_PURGE_LV05						= "GB_STSUP_PURGE_LV05";					// 強化状態解除Lv5
	public const string GB_CLR_STS_DWN_LV01						= "GB_CLR_STS_DWN_LV01";					// 状態異常回復Lv1
	public const string GB_CLR_STS_DWN_LV02						= "GB_CLR_STS_DWN_LV02";					// 状態異常回復Lv2
	public const string GB_CLR_STS_DWN_LV03						= "GB_CLR_STS_DWN_LV03";					// 状態異常回復Lv3
	public const string GB_CLR_STS_DWN_LV04						= "GB_CLR_STS_DWN_LV04";					// 状態異常回復Lv4
	public const string GB_CLR_STS_DWN_LV05						= "GB_CLR_STS_DWN_LV05";					// 状態異常回復Lv5
	public const string GB_SONIC_BOMB_LV01						= "GB_SONIC_BOMB_LV01";						// 音爆弾Lv1
	public const string GB_SONIC_BOMB_LV02						= "GB_SONIC_BOMB_LV02";						// 音爆弾Lv2
	public const string GB_SONIC_BOMB_LV03						= "GB_SONIC_BOMB_LV03";						// 音爆弾Lv3
	public const string GB_SONIC_BOMB_LV04						= "GB_SONIC_BOMB_LV04";						// 音爆弾Lv4
	public const string GB_SONIC_BOMB_LV05						= "GB_SONIC_BOMB_LV05";						// 音爆弾Lv5
	public const string GB_PROTEC_DEBUFF_LV01					= "GB_PROTEC_DEBUFF_LV01";					// ステータス防衛Lv1
	public const string GB_PROTEC_DEBUFF_LV02					= "GB_PROTEC_DEBUFF_LV02";					// ステータス防衛Lv2
	public const string GB_PROTEC_DEBUFF_LV03					= "GB_PROTEC_DEBUFF_LV03";					// ステータス防衛Lv3
	public const string GB_PROTEC_DEBUFF_LV04					= "GB_PROTEC_DEBUFF_LV04";					// ステータス防衛Lv4
	public const string GB_PROTEC_DEBUFF_LV05					= "GB_PROTEC_DEBUFF_LV05";					// ステータス防衛Lv5
	/// <summary>
	/// COMB and CMB are separate tokens, so GB_COMB_BURST_DMG and GB_CMB_HIT_UP are different
	/// ladders. A prefix test on "GB_COMB_" does not pick up the GB_CMB_HIT_UP entries, and
	/// "GB_CMB_" does not pick up these.
	/// </summary>
	public const string GB_COMB_BURST_DMG_LV01					= "GB_COMB_BURST_DMG_LV01";					// 連撃軽減Lv1
	public const string GB_COMB_BURST_DMG_LV02					= "GB_COMB_BURST_DMG_LV02";					// 連撃軽減Lv2
	public const string GB_COMB_BURST_DMG_LV03					= "GB_COMB_BURST_DMG_LV03";					// 連撃軽減Lv3
	public const string GB_COMB_BURST_DMG_LV04					= "GB_COMB_BURST_DMG_LV04";					// 連撃軽減Lv4
	public const string GB_COMB_BURST_DMG_LV05					= "GB_COMB_BURST_DMG_LV05";					// 連撃軽減Lv5
	/// <summary>
	/// Several ladders put _BURN right before the level: LIFE_BURN, the two MON_HP burns,
	/// GOLD_BURN, SLEEP_BURN, POISON_BURN and DARKNESS_BURN. A test for "_BURN_LV" therefore
	/// matches seven ladders, 35 constants, across groups that share nothing else in their names.
	/// </summary>
	public const string GB_LIFE_BURN_LV01						= "GB_LIFE_BURN_LV01";						// 最大体力吸収Lv1
	public const string GB_LIFE_BURN_LV02						= "GB_LIFE_BURN_LV02";						// 最大体力吸収Lv2
	public const string GB_LIFE_BURN_LV03						= "GB_LIFE_BURN_LV03";						// 最大体力吸収Lv3
	public const string GB_LIFE_BURN_LV04						= "GB_LIFE_BURN_LV04";						// 最大体力吸収Lv4
	public const string GB_LIFE_BURN_LV05						= "GB_LIFE_BURN_LV05";						// 最大体力吸収Lv5
	/// <summary>
	/// FLY_TRAP_DMG and GRND_TRAP_DMG differ only in their first token. "_TRAP_DMG_LV" matches both
	/// ladders, ten entries, and only that first token tells them apart.
	/// </summary>
	public const string GB_FLY_TRAP_DMG_LV01					= "GB_FLY_TRAP_DMG_LV01";					// 空中罠軽減Lv1
	public const string GB_FLY_TRAP_DMG_LV02					= "GB_FLY_TRAP_DMG_LV02";					// 空中罠軽減Lv2
	public const string GB_FLY_TRAP_DMG_LV03					= "GB_FLY_TRAP_DMG_LV03";					// 空中罠軽減Lv3
	public const string GB_FLY_TRAP_DMG_LV04					= "GB_FLY_TRAP_DMG_LV04";					// 空中罠軽減Lv4
	public const string GB_FLY_TRAP_DMG_LV05					= "GB_FLY_TRAP_DMG_LV05";					// 空中罠軽減Lv5
	public const string GB_GRND_TRAP_DMG_LV01					= "GB_GRND_TRAP_DMG_LV01";					// 地面罠軽減Lv1
	public const string GB_GRND_TRAP_DMG_LV02					= "GB_GRND_TRAP_DMG_LV02";					// 地面罠軽減Lv2
	public const string GB_GRND_TRAP_DMG_LV03					= "GB_GRND_TRAP_DMG_LV03";					// 地面罠軽減Lv3
	public const string GB_GRND_TRAP_DMG_LV04					= "GB_GRND_TRAP_DMG_LV04";					// 地面罠軽減Lv4
	public const string GB_GRND_TRAP_DMG_LV05					= "GB_GRND_TRAP_DMG_LV05";					// 地面罠軽減Lv5
	public const string GB_CMB_HIT_UP_LV01						= "GB_CMB_HIT_UP_LV01";						// 連撃確率アップLv1
	public const string GB_CMB_HIT_UP_LV02						= "GB_CMB_HIT_UP_LV02";						// 連撃確率アップLv2
	public const string GB_CMB_HIT_UP_LV03						= "GB_CMB_HIT_UP_LV03";						// 連撃確率アップLv3
	public const string GB_CMB_HIT_UP_LV04						= "GB_CMB_HIT_UP_LV04";						// 連撃確率アップLv4
	public const string GB_CMB_HIT_UP_LV05						= "GB_CMB_HIT_UP_LV05";						// 連撃確率アップLv5
	/// <summary>
	/// The MON_HP ladders split on HIGH versus LOW and then on BURN versus DMGUP. HIGH has only
	/// BURN, while LOW has both BURN and DMGUP, so "GB_MON_HP_LOW_" is a prefix of ten constants
	/// and "GB_MON_HP_HIGH_" of five.
	/// </summary>
	public const string GB_MON_HP_HIGH_BURN_LV01				= "GB_MON_HP_HIGH_BURN_LV01";				// 体力吸収Lv1
	public const string GB_MON_HP_HIGH_BURN_LV02				= "GB_MON_HP_HIGH_BURN_LV02";				// 体力吸収Lv2
	public const string GB_MON_HP_HIGH_BURN_LV03				= "GB_MON_HP_HIGH_BURN_LV03";				// 体力吸収Lv3
	public const string GB_MON_HP_HIGH_BURN_LV04				= "GB_MON_HP_HIGH_BURN_LV04";				// 体力吸収Lv4
	public const string GB_MON_HP_HIGH_BURN_LV05				= "GB_MON_HP_HIGH_BURN_LV05";				// 体力吸収Lv5
	public const string GB_MON_HP_LOW_BURN_LV01					= "GB_MON_HP_LOW_BURN_LV01";				// 弱体化による体力吸収Lv1
	public const string GB_MON_HP_LOW_BURN_LV02					= "GB_MON_HP_LOW_BURN_LV02";				// 弱体化による体力吸収Lv2
	public const string GB_MON_HP_LOW_BURN_LV03					= "GB_MON_HP_LOW_BURN_LV03";				// 弱体化による体力吸収Lv3
	public const string GB_MON_HP_LOW_BURN_LV04					= "GB_MON_HP_LOW_BURN_LV04";				// 弱体化による体力吸収Lv4
	public const string GB_MON_HP_LOW_BURN_LV05					= "GB_MON_HP_LOW_BURN_LV05";				// 弱体化による体力吸収Lv5
	public const string GB_MON_HP_LOW_DMGUP_LV01				= "GB_MON_HP_LOW_DMGUP_LV01";				// 弱体化による与ダメージアップLv1
	public const string GB_MON_HP_LOW_DMGUP_LV02				= "GB_MON_HP_LOW_DMGUP_LV02";				// 弱体化による与ダメージアップLv2
	public const string GB_MON_HP_LOW_DMGUP_LV03				= "GB_MON_HP_LOW_DMGUP_LV03";				// 弱体化による与ダメージアップLv3
	public const string GB_MON_HP_LOW_DMGUP_LV04				= "GB_MON_HP_LOW_DMGUP_LV04";				// 弱体化による与ダメージアップLv4
	public const string GB_MON_HP_LOW_DMGUP_LV05				= "GB_MON_HP_LOW_DMGUP_LV05";				// 弱体化による与ダメージアップLv5
	/// <summary>
	/// GB_ALL_USE_DMG and GB_ALL_GOLD_BURN share the GB_ALL_ prefix with each other but not with
	/// the HN_ALL grids, whose ALL comes after the element and HN tokens. A test for the prefix
	/// "GB_ALL_" therefore returns exactly these ten constants.
	/// </summary>
	public const string GB_ALL_USE_DMG_LV01						= "GB_ALL_USE_DMG_LV01";					// 属性化にダメージアップLV1
	public const string GB_ALL_USE_DMG_LV02						= "GB_ALL_USE_DMG_LV02";					// 属性化にダメージアップLV2
	public const string GB_ALL_USE_DMG_LV03						= "GB_ALL_USE_DMG_LV03";					// 属性化にダメージアップLV3
	public const string GB_ALL_USE_DMG_LV04						= "GB_ALL_USE_DMG_LV04";					// 属性化にダメージアップLV4
	public const string GB_ALL_USE_DMG_LV05						= "GB_ALL_USE_DMG_LV05";					// 属性化にダメージアップLV5
	public const string GB_ALL_GOLD_BURN_LV01					= "GB_ALL_GOLD_BURN_LV01";					// Ｚのためにお金吸収LV1
	public const string GB_ALL_GOLD_BURN_LV02					= "GB_ALL_GOLD_BURN_LV02";					// Ｚのためにお金吸収LV2
	public const string GB_ALL_GOLD_BURN_LV03					= "GB_ALL_GOLD_BURN_LV03";					// Ｚのためにお金吸収LV3
	public const string GB_ALL_GOLD_BURN_LV04					= "GB_ALL_GOLD_BURN_LV04";					// Ｚのためにお金吸収LV4
	public const string GB_ALL_GOLD_BURN_LV05					= "GB_ALL_GOLD_BURN_LV05";					// Ｚのためにお金吸収LV5
	/// <summary>
	/// GB_SLEEP_BURN is a separate ladder from the single GB_SLP_LV01 in the HMR debuff run.
	/// Neither SLEEP nor SLP is a prefix of the other once the underscore is included, so a search
	/// on "GB_SLP_" finds only that one constant.
	/// </summary>
	public const string GB_SLEEP_BURN_LV01						= "GB_SLEEP_BURN_LV01";						// 睡眠Lv1
	public const string GB_SLEEP_BURN_LV02						= "GB_SLEEP_BURN_LV02";						// 睡眠Lv2
	public const string GB_SLEEP_BURN_LV03						= "GB_SLEEP_BURN_LV03";						// 睡眠Lv3
	public const string GB_SLEEP_BURN_LV04						= "GB_SLEEP_BURN_LV04";						// 睡眠Lv4
	public const string GB_SLEEP_BURN_LV05						= "GB_SLEEP_BURN_LV05";						// 睡眠Lv5
	public const string GB_POISON_BURN_LV01						= "GB_POISON_BURN_LV01";					// 毒状態持続延長Ｌｖ１
	public const string GB_POISON_BURN_LV02						= "GB_POISON_BURN_LV02";					// 毒状態持続延長Ｌｖ２
	public const string GB_POISON_BURN_LV03						= "GB_POISON_BURN_LV03";					// 毒状態持続延長Ｌｖ３
	public const string GB_POISON_BURN_LV04						= "GB_POISON_BURN_LV04";					// 毒状態持続延長Ｌｖ４
	public const string GB_POISON_BURN_LV05						= "GB_POISON_BURN_LV05";					// 毒状態持続延長Ｌｖ５
	/// <summary>
	/// GB_DARKNESS_BURN begins with the same leading text as the DARK element grids such as
	/// GB_DARK_ATK_HN_ALL_LV01. A prefix test on "GB_DARK" without a trailing underscore therefore
	/// also picks up these five, while "GB_DARK_" excludes them because the next character here is
	/// N.
	/// </summary>
	public const string GB_DARKNESS_BURN_LV01					= "GB_DARKNESS_BURN_LV01";					// 暗闇Ｌｖ１
	public const string GB_DARKNESS_BURN_LV02					= "GB_DARKNESS_BURN_LV02";					// 暗闇Ｌｖ２
	public const string GB_DARKNESS_BURN_LV03					= "GB_DARKNESS_BURN_LV03";					// 暗闇Ｌｖ３
	public const string GB_DARKNESS_BURN_LV04					= "GB_DARKNESS_BURN_LV04";					// 暗闇Ｌｖ４
	public const string GB_DARKNESS_BURN_LV05					= "GB_DARKNESS_BURN_LV05";					// 暗闇Ｌｖ５
	/// <summary>
	/// HP_EQUAL_DMG and HP_ABSORPTION both begin with GB_HP_, so that prefix covers these ten.
	/// Their levels again run only from LV01 to LV05, so a level of 0 or 6 composes to a name that
	/// exists nowhere in the class.
	/// </summary>
	public const string GB_HP_EQUAL_DMG_LV01					= "GB_HP_EQUAL_DMG_LV01";					// 体力を対価にしたダメージ無効化Ｌｖ１
	public const string GB_HP_EQUAL_DMG_LV02					= "GB_HP_EQUAL_DMG_LV02";					// 体力を対価にしたダメージ無効化Ｌｖ２
	public const string GB_HP_EQUAL_DMG_LV03					= "GB_HP_EQUAL_DMG_LV03";					// 体力を対価にしたダメージ無効化Ｌｖ３
	public const string GB_HP_EQUAL_DMG_LV04					= "GB_HP_EQUAL_DMG_LV04";					// 体力を対価にしたダメージ無効化Ｌｖ４
	public const string GB_HP_EQUAL_DMG_LV05					= "GB_HP_EQUAL_DMG_LV05";					// 体力を対価にしたダメージ無効化Ｌｖ５
	public const string GB_HP_ABSORPTION_LV01					= "GB_HP_ABSORPTION_LV01";					// ダメージを与え体力吸収Lv1
	public const string GB_HP_ABSORPTION_LV02					= "GB_HP_ABSORPTION_LV02";					// ダメージを与え体力吸収Lv2
	public const string GB_HP_ABSORPTION_LV03					= "GB_HP_ABSORPTION_LV03";					// ダメージを与え体力吸収Lv3
	public const string GB_HP_ABSORPTION_LV04					= "GB_HP_ABSORPTION_LV04";					// ダメージを与え体力吸収Lv4
	public const string GB_HP_ABSORPTION_LV05					= "GB_HP_ABSORPTION_LV05";					// ダメージを与え体力吸収Lv5
	/// <summary>
	/// The AU_BRK block closes the class with a three-by-four grid: ranks R3, R4 and R5, each with
	/// SHD, DMG, HOT and CLD, for 12 entries. There is no R1 or R2 row, and the rank sits right
	/// after AL rather than near the end, so GB_AMR_AL_R4_HOT_AU_BRK reads as prefix, rank, effect
	/// token, then the fixed _AU_BRK suffix.
	/// </summary>
	public const string GB_AMR_AL_R3_SHD_AU_BRK					= "GB_AMR_AL_R3_SHD_AU_BRK";				// RANK3ダメージ軽減（物理）
	public const string GB_AMR_AL_R3_DMG_AU_BRK					= "GB_AMR_AL_R3_DMG_AU_BRK";				// RANK3ダメージ吸収
	public const string GB_AMR_AL_R3_HOT_AU_BRK					= "GB_AMR_AL_R3_HOT_AU_BRK";				// RANK3火傷攻撃
	public const string GB_AMR_AL_R3_CLD_AU_BRK					= "GB_AMR_AL_R3_CLD_AU_BRK";				// RANK3凍結攻撃
	public const string GB_AMR_AL_R4_SHD_AU_BRK					= "GB_AMR_AL_R4_SHD_AU_BRK";				// RANK4ダメージ軽減（物理）
	public const string GB_AMR_AL_R4_DMG_AU_BRK					= "GB_AMR_AL_R4_DMG_AU_BRK";				// RANK4ダメージ吸収
	public const string GB_AMR_AL_R4_HOT_AU_BRK					= "GB_AMR_AL_R4_HOT_AU_BRK";				// RANK4火傷攻撃
	public const string GB_AMR_AL_R4_CLD_AU_BRK					= "GB_AMR_AL_R4_CLD_AU_BRK";				// RANK4凍結攻撃
	/// <summary>
	/// The R5 row uses the same four effect tokens in the same order as R3 and R4, so the block
	/// reads rank by rank. For rank r from 3 to 5 and effect e in SHD, DMG, HOT, CLD, the name is
	/// "GB_AMR_AL_R" + r + "_" + e + "_AU_BRK"; with r = 5 and e = CLD this gives
	/// GB_AMR_AL_R5_CLD_AU_BRK.
	/// </summary>
	public const string GB_AMR_AL_R5_SHD_AU_BRK					= "GB_AMR_AL_R5_SHD_AU_BRK";				// RANK5ダメージ軽減（物理）
	public const string GB_AMR_AL_R5_DMG_AU_BRK					= "GB_AMR_AL_R5_DMG_AU_BRK";				// RANK5ダメージ吸収
	public const string GB_AMR_AL_R5_HOT_AU_BRK					= "GB_AMR_AL_R5_HOT_AU_BRK";				// RANK5火傷攻撃
	public const string GB_AMR_AL_R5_CLD_AU_BRK					= "GB_AMR_AL_R5_CLD_AU_BRK";				// RANK5凍結攻撃
}
