/*
 * Converts guard records between JSON text, a SysJsonData tree and SimJsonGuardData, including the
 * nested orb list. Reading goes key by key: Pickout takes the value, SysJsonUtil.Verify checks its
 * JSON type, and only a passing value is copied into the field, so a rejected key leaves its
 * initial zero, empty string or empty array. Numbers arrive as long and are narrowed to int, and
 * text is taken as it is. Orbs are passed one element at a time to SimJsonOrbDataSerializer in
 * both directions. Keys are read and written in the same order, which puts orb straight after id
 * even though the class declares name first.
 */
namespace Simulation {

/// <summary>
/// ガードデータ
/// </summary>
public class SimJsonGuardDataSerializer {
	/// <summary>
	/// Text entry point: parses the whole JSON string and then reads it through
	/// DeserializeJsonData, so every check there applies.
	/// </summary>
	public static SimJsonGuardData Deserialize(string __jsonText) {
		var __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText );
		return DeserializeJsonData( __jsonData );
	}

	/// <summary>
	/// Builds the tree with SerializeJsonData and renders it with SysJsonData.ToString, passing
	/// true for both of its flags.
	/// </summary>
	public static string Serialize(SimJsonGuardData __data) {
		return SerializeJsonData( __data ).ToString( true, true );
	}

	/// <summary>
	/// Starts from a fresh SimJsonGuardData, so any field whose check fails stays at its
	/// initializer value.
	/// </summary>
	public static SimJsonGuardData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData) {
		var __data = new SimJsonGuardData();
		// ガードID
		{
			var __value = __jsonData.Pickout( "id" );
			// Every key in this type passes true as Verify's flag, unlike the response wrappers,
			// where only res does. The min and max bounds span the whole double range, so they
			// exclude no finite value.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.id", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.id = (int)__value.GetLong();
			}
		}
		// OrbList
		{
			var __value = __jsonData.Pickout( "orb" );
			// orb must pass as a List, and anything else leaves the initial empty array.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.orb", ref __value, DRAROTEC.SysJsonType.List, true, double.MinValue, double.MaxValue, null ) ) {
				// The array is sized from Count first and then filled by index, so an empty JSON
				// list gives a zero-length array, never null.
				__data.orb = new SimJsonOrbData[__value.Count];
				for( int i=0; i < __value.Count; ++i ) {
					// Each element is handed to SimJsonOrbDataSerializer in list order, so orb[i]
					// always corresponds to list element i.
					__data.orb[i] = SimJsonOrbDataSerializer.DeserializeJsonData( __value[i] );
				}
			}
		}
		// ガード名
		{
			var __value = __jsonData.Pickout( "name" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.name", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.name = __value.GetString();
			}
		}
		// レベル→アサイン時のレベル
		{
			var __value = __jsonData.Pickout( "level" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.level", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				// level is narrowed from long with an int cast. In the default unchecked context
				// only the low 32 bits survive, so 4294967306 reads as 10. The same holds for
				// every numeric field below.
				__data.level = (int)__value.GetLong();
			}
		}
		// コスト
		{
			var __value = __jsonData.Pickout( "cost" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.cost", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.cost = (int)__value.GetLong();
			}
		}
		// HP
		{
			var __value = __jsonData.Pickout( "hp" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.hp", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.hp = (int)__value.GetLong();
			}
		}
		// 火ステータス
		{
			var __value = __jsonData.Pickout( "fire" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.fire", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.fire = (int)__value.GetLong();
			}
		}
		// 水ステータス
		{
			var __value = __jsonData.Pickout( "water" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.water", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.water = (int)__value.GetLong();
			}
		}
		// 木ステータス
		{
			var __value = __jsonData.Pickout( "wood" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.wood", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.wood = (int)__value.GetLong();
			}
		}
		// 光ステータス
		{
			var __value = __jsonData.Pickout( "light" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.light", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.light = (int)__value.GetLong();
			}
		}
		// 闇ステータス
		{
			var __value = __jsonData.Pickout( "dark" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.dark", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.dark = (int)__value.GetLong();
			}
		}
		// レアリティ
		{
			var __value = __jsonData.Pickout( "rarity" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.rarity", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.rarity = (int)__value.GetLong();
			}
		}
		// 種別
		{
			var __value = __jsonData.Pickout( "type" );
			// type is kept as the raw integer. typeText is read separately, and nothing here
			// checks that the two agree.
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.type", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.type = (int)__value.GetLong();
			}
		}
		// 種別テキスト
		{
			var __value = __jsonData.Pickout( "typeText" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.typeText", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.typeText = __value.GetString();
			}
		}
		// 装備テキスト
		{
			var __value = __jsonData.Pickout( "gearText" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.gearText", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.gearText = __value.GetString();
			}
		}
		// ガードアビリティテキスト
		{
			var __value = __jsonData.Pickout( "abilityText" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.abilityText", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.abilityText = __value.GetString();
			}
		}
		// 説明文
		{
			var __value = __jsonData.Pickout( "text" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.text", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.text = __value.GetString();
			}
		}
		// 限界突破可能回数
		{
			var __value = __jsonData.Pickout( "exceedLimit" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.exceedLimit", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				// exceedLimit and exceedLimitMax are read independently, and nothing here relates
				// them, so a count above the maximum is accepted as given.
				__data.exceedLimit = (int)__value.GetLong();
			}
		}
		// 最大何回まで限界突破できるか
		{
			var __value = __jsonData.Pickout( "exceedLimitMax" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.exceedLimitMax", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.exceedLimitMax = (int)__value.GetLong();
			}
		}
		// クラス
		{
			var __value = __jsonData.Pickout( "classis" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.classis", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				// classis and familia follow the same pattern: a numeric code paired with a text
				// field that is read separately.
				__data.classis = (int)__value.GetLong();
			}
		}
		// クラステキスト
		{
			var __value = __jsonData.Pickout( "classisText" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.classisText", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.classisText = __value.GetString();
			}
		}
		// ファミリア
		{
			var __value = __jsonData.Pickout( "familia" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.familia", ref __value, DRAROTEC.SysJsonType.Long, true, double.MinValue, double.MaxValue, null ) ) {
				__data.familia = (int)__value.GetLong();
			}
		}
		// ファミリアテキスト
		{
			var __value = __jsonData.Pickout( "familiaText" );
			if ( DRAROTEC.SysJsonUtil.Verify( "SimJsonGuardData.familiaText", ref __value, DRAROTEC.SysJsonType.String, true, double.MinValue, double.MaxValue, null ) ) {
				__data.familiaText = __value.GetString();
			}
		}
		// Called once, after all fields are read, and labelled with the type name, so a new field
		// must get its Pickout block before this line.
		DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonGuardData", __jsonData );
		return __data;
	}

	/// <summary>
	/// Writes each field back under the key it was read from, in the same order as
	/// DeserializeJsonData.
	/// </summary>
	public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonGuardData __data) {
		var __jsonData = DRAROTEC.SysJsonData.CreateDictionary();
		// ガードID
		__jsonData["id"] = __data.id;
		// OrbList
		foreach( var __o in __data.orb ) {
			// Each orb becomes its own SysJsonData through SimJsonOrbDataSerializer and is
			// appended to the "orb" entry in array order.
			__jsonData["orb"].Add( SimJsonOrbDataSerializer.SerializeJsonData( __o ) );
		}
		// ガード名
		__jsonData["name"] = __data.name;
		// レベル→アサイン時のレベル
		__jsonData["level"] = __data.level;
		// コスト
		__jsonData["cost"] = __data.cost;
		// HP
		__jsonData["hp"] = __data.hp;
		// 火ステータス
		__jsonData["fire"] = __data.fire;
		// 水ステータス
		__jsonData["water"] = __data.water;
		// 木ステータス
		__jsonData["wood"] = __data.wood;
		// 光ステータス
		__jsonData["light"] = __data.light;
		// 闇ステータス
		__jsonData["dark"] = __data.dark;
		// レアリティ
		__jsonData["rarity"] = __data.rarity;
		// 種別
		__jsonData["type"] = __data.type;
		// 種別テキスト
		__jsonData["typeText"] = __data.typeText;
		// 装備テキスト
		__jsonData["gearText"] = __data.gearText;
		// ガードアビリティテキスト
		__jsonData["abilityText"] = __data.abilityText;
		// 説明文
		__jsonData["text"] = __data.text;
		// 限界突破可能回数
		__jsonData["exceedLimit"] = __data.exceedLimit;
		// 最大何回まで限界突破できるか
		__jsonData["exceedLimitMax"] = __data.exceedLimitMax;
		// クラス
		__jsonData["classis"] = __data.classis;
		// クラステキスト
		__jsonData["classisText"] = __data.classisText;
		// ファミリア
		__jsonData["familia"] = __data.familia;
		// ファミリアテキスト
		__jsonData["familiaText"] = __data.familiaText;
		return __jsonData;
	}
}
} // Simulation
