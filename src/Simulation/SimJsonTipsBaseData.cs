/*
 * Converts between plain data objects and SysJsonData trees, and runs two HTTP request sequences
 * whose replies are read into such objects. Each data class has a static serializer. Its
 * DeserializeJsonData picks out every known key, copies the value only when SysJsonUtil.Verify
 * accepts its type, and hands nested dictionaries and lists to the matching serializers. It then
 * calls VerifyEmptyObject on the source, while SerializeJsonData writes every field back
 * unconditionally. Each request class sends its ID field only after it has been set, copies
 * client_wait from a reply into a static on SimSeqHttpRequestManager shared by all requests, and
 * then deserializes the rest into jsonResult; in dummy-server mode it runs a paired dummy server
 * in phase 0 and takes its result in phase 1.
 */
namespace Simulation {

/// <summary>
/// Strings start as string.Empty and ints at 0, so a freshly built object or one read from JSON
/// that lacked a key still has no null text to guard against.
/// </summary>
public class SimJsonTipsBaseData {

  /// <summary>
  /// Read from the "timing" key as a long and narrowed to int by a plain cast in
  /// DeserializeJsonData.
  /// </summary>
  public int timing ;

  public int pictureId ;

  public string title = string.Empty ;

  public string text = string.Empty ;
}

//----
// jSON serializer
//----
public class SimJsonTipsBaseDataSerializer {

  /// <summary>
  /// Parses the text into a SysJsonData tree and hands it straight to DeserializeJsonData, so every
  /// key rule and the final VerifyEmptyObject check apply here too.
  /// </summary>
  public static SimJsonTipsBaseData Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  /// <summary>
  /// Builds the dictionary with SerializeJsonData and renders it with ToString(true, true); callers
  /// that need the tree rather than text should call SerializeJsonData directly.
  /// </summary>
  public static string Serialize(
      SimJsonTipsBaseData __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// Starts from a new object holding the defaults and fills a field only when its key passes
  /// Verify, so a key that is absent or of the wrong type leaves that field at its default. For
  /// example, input with only "title" yields text "", timing 0 and pictureId 0. All four keys are
  /// picked out before the closing VerifyEmptyObject call on the same object.
  /// </summary>
  public static SimJsonTipsBaseData DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTipsBaseData __data = new SimJsonTipsBaseData() ;

    // string マスタ用のタイトル
    {
      DRAROTEC.SysJsonData __jsonData_title = __jsonData.Pickout("title");

      // The node is passed by ref, so Verify can replace the local before it is read; the value is
      // taken from whatever the local holds once Verify returns true, not from what Pickout
      // returned.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTipsBaseData.title", ref __jsonData_title, DRAROTEC.SysJsonType.String, true ) ) {

        __data.title = __jsonData_title.GetString() ;
      }
    }


    // string text
    {
      DRAROTEC.SysJsonData __jsonData_text = __jsonData.Pickout("text");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTipsBaseData.text", ref __jsonData_text, DRAROTEC.SysJsonType.String, true ) ) {

        __data.text = __jsonData_text.GetString() ;
      }
    }


    // int ヒント表示時間
    {
      DRAROTEC.SysJsonData __jsonData_timing = __jsonData.Pickout("timing");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTipsBaseData.timing", ref __jsonData_timing, DRAROTEC.SysJsonType.Long, true ) ) {

        // The long is narrowed with an unchecked-style cast, so in an unchecked context a value
        // outside the int range wraps: 4294967297 becomes 1, and 2147483648 becomes -2147483648.
        __data.timing = (int)__jsonData_timing.GetLong() ;
      }
    }


    // int 画像パターン
    {
      DRAROTEC.SysJsonData __jsonData_pictureId = __jsonData.Pickout("pictureId");

      // Unlike the other three keys of this type, this Verify call omits the trailing true
      // argument; what that argument changes is decided inside Verify, so keep the difference if
      // the call is edited.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTipsBaseData.pictureId", ref __jsonData_pictureId, DRAROTEC.SysJsonType.Long ) ) {

        __data.pictureId = (int)__jsonData_pictureId.GetLong() ;
      }
    }

    // Runs after every Pickout in this method, so a new field must be picked out above this line
    // or it will still be in the object this check sees.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTipsBaseData", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Writes all four fields every time, defaults included, so a round trip adds keys the input
  /// lacked: reading {"title":"a"} and serializing it gives title "a", text "", timing 0 and
  /// pictureId 0.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTipsBaseData __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["title"] = __data.title ;

    __jsonData["text"] = __data.text ;

    __jsonData["timing"] = __data.timing ;

    __jsonData["pictureId"] = __data.pictureId ;

    return __jsonData ;
  }
}


/// <summary>
/// Holds three fields read and written by SimJsonTradeBannerDataSerializer; the string starts as
/// string.Empty so it is never null after construction.
/// </summary>
public class SimJsonTradeBannerData {

  public int tradeBannerId ;

  public int tradeMonsterId ;

  public string tradeLimit = string.Empty ;
}

//----
// jSON serializer
//----
public class SimJsonTradeBannerDataSerializer {

  public static SimJsonTradeBannerData Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTradeBannerData __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// Picks out tradeBannerId, tradeLimit and tradeMonsterId in that order, each with the trailing
  /// true argument to Verify, and leaves a field at its default when its key fails Verify.
  /// </summary>
  public static SimJsonTradeBannerData DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTradeBannerData __data = new SimJsonTradeBannerData() ;

    // int tradeBannerId
    {
      DRAROTEC.SysJsonData __jsonData_tradeBannerId = __jsonData.Pickout("tradeBannerId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeBannerData.tradeBannerId", ref __jsonData_tradeBannerId, DRAROTEC.SysJsonType.Long, true ) ) {

        // Same narrowing cast as the other int fields: a long above int.MaxValue wraps in an
        // unchecked context rather than being clamped.
        __data.tradeBannerId = (int)__jsonData_tradeBannerId.GetLong() ;
      }
    }


    // string 取引制約
    {
      DRAROTEC.SysJsonData __jsonData_tradeLimit = __jsonData.Pickout("tradeLimit");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeBannerData.tradeLimit", ref __jsonData_tradeLimit, DRAROTEC.SysJsonType.String, true ) ) {

        __data.tradeLimit = __jsonData_tradeLimit.GetString() ;
      }
    }


    // int トレードモンスターID
    {
      DRAROTEC.SysJsonData __jsonData_tradeMonsterId = __jsonData.Pickout("tradeMonsterId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeBannerData.tradeMonsterId", ref __jsonData_tradeMonsterId, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.tradeMonsterId = (int)__jsonData_tradeMonsterId.GetLong() ;
      }
    }

    // Called only after all three keys have been picked out, so a field added to this class needs
    // its own Pickout above this line.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTradeBannerData", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Always emits all three keys, so tradeLimit is written as an empty string when it was never
  /// set.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTradeBannerData __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["tradeBannerId"] = __data.tradeBannerId ;

    __jsonData["tradeLimit"] = __data.tradeLimit ;

    __jsonData["tradeMonsterId"] = __data.tradeMonsterId ;

    return __jsonData ;
  }
}


/// <summary>
/// Every nested gear field starts as a new object and the string fields as string.Empty, and
/// DeserializeJsonData only ever assigns new instances, so these members are not null after
/// construction or deserialization.
/// </summary>
public class SimJsonTradeData {

  public int tradeId ;

  public int medal ;

  public bool isLarge ;

  public int cell ;

  public string tradeLimit = string.Empty ;

  public string text = string.Empty ;

  public int monsterId ;

  /// <summary>
  /// Replaced, not filled in, when the "weapon" key passes Verify: the nested serializer returns a
  /// new object that takes the place of this default.
  /// </summary>
  public SimJsonTradeDataGear weapon = new SimJsonTradeDataGear() ;

  public SimJsonTradeDataGear helmet = new SimJsonTradeDataGear() ;

  public SimJsonTradeDataGear armor = new SimJsonTradeDataGear() ;

  public SimJsonTradeDataGear gauntlet = new SimJsonTradeDataGear() ;

  public int hp ;

  public int power ;

  public int totalPower ;

  /// <summary>
  /// A SimJsonGearData read by SimJsonGearDataSerializer, separate from the gear held inside each
  /// of the four slot objects above.
  /// </summary>
  public SimJsonGearData gear = new SimJsonGearData() ;

  public string detail = string.Empty ;

  public int itemId ;

  public int num ;
}

//----
// jSON serializer
//----
public class SimJsonTradeDataSerializer {

  public static SimJsonTradeData Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTradeData __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// Handles seventeen keys in field order; only tradeId and medal pass the trailing true to
  /// Verify, and every other key is passed without it. Any key that fails Verify leaves the
  /// matching field at the default set in SimJsonTradeData.
  /// </summary>
  public static SimJsonTradeData DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTradeData __data = new SimJsonTradeData() ;

    // int tradeId
    {
      DRAROTEC.SysJsonData __jsonData_tradeId = __jsonData.Pickout("tradeId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.tradeId", ref __jsonData_tradeId, DRAROTEC.SysJsonType.Long, true ) ) {

        // Narrowed from long with a plain cast; values beyond the int range wrap in an unchecked
        // context.
        __data.tradeId = (int)__jsonData_tradeId.GetLong() ;
      }
    }


    // int medal
    {
      DRAROTEC.SysJsonData __jsonData_medal = __jsonData.Pickout("medal");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.medal", ref __jsonData_medal, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.medal = (int)__jsonData_medal.GetLong() ;
      }
    }


    // bool isLarge
    {
      DRAROTEC.SysJsonData __jsonData_isLarge = __jsonData.Pickout("isLarge");

      // Checked against the Bool type and read with GetBool; when the key is missing or fails
      // Verify, isLarge stays false.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.isLarge", ref __jsonData_isLarge, DRAROTEC.SysJsonType.Bool ) ) {

        __data.isLarge = __jsonData_isLarge.GetBool() ;
      }
    }


    // int cell
    {
      DRAROTEC.SysJsonData __jsonData_cell = __jsonData.Pickout("cell");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.cell", ref __jsonData_cell, DRAROTEC.SysJsonType.Long ) ) {

        __data.cell = (int)__jsonData_cell.GetLong() ;
      }
    }


    // string tradeLimit
    {
      DRAROTEC.SysJsonData __jsonData_tradeLimit = __jsonData.Pickout("tradeLimit");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.tradeLimit", ref __jsonData_tradeLimit, DRAROTEC.SysJsonType.String ) ) {

        __data.tradeLimit = __jsonData_tradeLimit.GetString() ;
      }
    }


    // string text
    {
      DRAROTEC.SysJsonData __jsonData_text = __jsonData.Pickout("text");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.text", ref __jsonData_text, DRAROTEC.SysJsonType.String ) ) {

        __data.text = __jsonData_text.GetString() ;
      }
    }


    // int monsterId
    {
      DRAROTEC.SysJsonData __jsonData_monsterId = __jsonData.Pickout("monsterId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.monsterId", ref __jsonData_monsterId, DRAROTEC.SysJsonType.Long ) ) {

        __data.monsterId = (int)__jsonData_monsterId.GetLong() ;
      }
    }


    // Dictionary weapon
    {
      DRAROTEC.SysJsonData __jsonData_weapon = __jsonData.Pickout("weapon");

      // The sub-dictionary is handed to SimJsonTradeDataGearSerializer.DeserializeJsonData, which
      // picks out its own four keys and runs its own VerifyEmptyObject on that sub-object, so
      // nested keys are checked independently of this level.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.weapon", ref __jsonData_weapon, DRAROTEC.SysJsonType.Dictionary ) ) {

        __data.weapon = SimJsonTradeDataGearSerializer.DeserializeJsonData( __jsonData_weapon ) ;
      }
    }


    // Dictionary helmet
    {
      DRAROTEC.SysJsonData __jsonData_helmet = __jsonData.Pickout("helmet");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.helmet", ref __jsonData_helmet, DRAROTEC.SysJsonType.Dictionary ) ) {

        // Same pattern as weapon: a passing "helmet" dictionary yields a new SimJsonTradeDataGear
        // that replaces the default instance.
        __data.helmet = SimJsonTradeDataGearSerializer.DeserializeJsonData( __jsonData_helmet ) ;
      }
    }


    // Dictionary armor
    {
      DRAROTEC.SysJsonData __jsonData_armor = __jsonData.Pickout("armor");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.armor", ref __jsonData_armor, DRAROTEC.SysJsonType.Dictionary ) ) {

        __data.armor = SimJsonTradeDataGearSerializer.DeserializeJsonData( __jsonData_armor ) ;
      }
    }


    // Dictionary gauntlet
    {
      DRAROTEC.SysJsonData __jsonData_gauntlet = __jsonData.Pickout("gauntlet");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.gauntlet", ref __jsonData_gauntlet, DRAROTEC.SysJsonType.Dictionary ) ) {

        // The last of the four gear slots; each slot is read separately, so one slot failing
        // Verify does not affect the others.
        __data.gauntlet = SimJsonTradeDataGearSerializer.DeserializeJsonData( __jsonData_gauntlet ) ;
      }
    }


    // int hp
    {
      DRAROTEC.SysJsonData __jsonData_hp = __jsonData.Pickout("hp");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.hp", ref __jsonData_hp, DRAROTEC.SysJsonType.Long ) ) {

        __data.hp = (int)__jsonData_hp.GetLong() ;
      }
    }


    // int power
    {
      DRAROTEC.SysJsonData __jsonData_power = __jsonData.Pickout("power");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.power", ref __jsonData_power, DRAROTEC.SysJsonType.Long ) ) {

        __data.power = (int)__jsonData_power.GetLong() ;
      }
    }


    // int totalPower
    {
      DRAROTEC.SysJsonData __jsonData_totalPower = __jsonData.Pickout("totalPower");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.totalPower", ref __jsonData_totalPower, DRAROTEC.SysJsonType.Long ) ) {

        __data.totalPower = (int)__jsonData_totalPower.GetLong() ;
      }
    }


    // Dictionary gear
    {
      DRAROTEC.SysJsonData __jsonData_gear = __jsonData.Pickout("gear");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.gear", ref __jsonData_gear, DRAROTEC.SysJsonType.Dictionary ) ) {

        // Delegates to SimJsonGearDataSerializer rather than the slot serializer, because this
        // field is a SimJsonGearData rather than a SimJsonTradeDataGear.
        __data.gear = SimJsonGearDataSerializer.DeserializeJsonData( __jsonData_gear ) ;
      }
    }


    // string detail
    {
      DRAROTEC.SysJsonData __jsonData_detail = __jsonData.Pickout("detail");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.detail", ref __jsonData_detail, DRAROTEC.SysJsonType.String ) ) {

        __data.detail = __jsonData_detail.GetString() ;
      }
    }


    // int itemId
    {
      DRAROTEC.SysJsonData __jsonData_itemId = __jsonData.Pickout("itemId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.itemId", ref __jsonData_itemId, DRAROTEC.SysJsonType.Long ) ) {

        __data.itemId = (int)__jsonData_itemId.GetLong() ;
      }
    }


    // int num
    {
      DRAROTEC.SysJsonData __jsonData_num = __jsonData.Pickout("num");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeData.num", ref __jsonData_num, DRAROTEC.SysJsonType.Long ) ) {

        // The last key of this object; any key added after it must still come before the
        // VerifyEmptyObject call below.
        __data.num = (int)__jsonData_num.GetLong() ;
      }
    }

    // Runs only after all seventeen keys, including the nested dictionaries, have been picked out
    // of this object.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTradeData", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Writes all seventeen keys each time, in the same order that DeserializeJsonData reads them;
  /// the nested slot and gear values are produced by their own serializers.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTradeData __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["tradeId"] = __data.tradeId ;

    __jsonData["medal"] = __data.medal ;

    __jsonData["isLarge"] = __data.isLarge ;

    __jsonData["cell"] = __data.cell ;

    __jsonData["tradeLimit"] = __data.tradeLimit ;

    __jsonData["text"] = __data.text ;

    __jsonData["monsterId"] = __data.monsterId ;

    __jsonData["weapon"] = SimJsonTradeDataGearSerializer.Serialize( __data.weapon ) ;

    __jsonData["helmet"] = SimJsonTradeDataGearSerializer.Serialize( __data.helmet ) ;

    __jsonData["armor"] = SimJsonTradeDataGearSerializer.Serialize( __data.armor ) ;

    __jsonData["gauntlet"] = SimJsonTradeDataGearSerializer.Serialize( __data.gauntlet ) ;

    __jsonData["hp"] = __data.hp ;

    __jsonData["power"] = __data.power ;

    __jsonData["totalPower"] = __data.totalPower ;

    __jsonData["gear"] = SimJsonGearDataSerializer.Serialize( __data.gear ) ;

    __jsonData["detail"] = __data.detail ;

    __jsonData["itemId"] = __data.itemId ;

    __jsonData["num"] = __data.num ;

    return __jsonData ;
  }
}


/// <summary>
/// Slot entry used for the weapon, helmet, armor and gauntlet fields of SimJsonTradeData; gear
/// starts as a new object, so it is never null after construction.
/// </summary>
public class SimJsonTradeDataGear {

  public int tradeId ;

  public int medal ;

  public int cell ;

  public SimJsonGearData gear = new SimJsonGearData() ;
}

//----
// jSON serializer
//----
public class SimJsonTradeDataGearSerializer {

  public static SimJsonTradeDataGear Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTradeDataGear __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// All four keys here pass the trailing true to Verify. A key that fails Verify leaves its field
  /// at the default: 0 for the ints and the constructed SimJsonGearData for gear.
  /// </summary>
  public static SimJsonTradeDataGear DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTradeDataGear __data = new SimJsonTradeDataGear() ;

    // int tradeId
    {
      DRAROTEC.SysJsonData __jsonData_tradeId = __jsonData.Pickout("tradeId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeDataGear.tradeId", ref __jsonData_tradeId, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.tradeId = (int)__jsonData_tradeId.GetLong() ;
      }
    }


    // int medal
    {
      DRAROTEC.SysJsonData __jsonData_medal = __jsonData.Pickout("medal");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeDataGear.medal", ref __jsonData_medal, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.medal = (int)__jsonData_medal.GetLong() ;
      }
    }


    // int cell
    {
      DRAROTEC.SysJsonData __jsonData_cell = __jsonData.Pickout("cell");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeDataGear.cell", ref __jsonData_cell, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.cell = (int)__jsonData_cell.GetLong() ;
      }
    }


    // Dictionary gear
    {
      DRAROTEC.SysJsonData __jsonData_gear = __jsonData.Pickout("gear");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeDataGear.gear", ref __jsonData_gear, DRAROTEC.SysJsonType.Dictionary, true ) ) {

        // Hands the nested dictionary to SimJsonGearDataSerializer, and the object it returns
        // replaces the default gear instance.
        __data.gear = SimJsonGearDataSerializer.DeserializeJsonData( __jsonData_gear ) ;
      }
    }

    // Runs after tradeId, medal, cell and gear have been picked out of this sub-object.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTradeDataGear", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Emits the three ints and the nested gear on every call, whether or not they were set.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTradeDataGear __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["tradeId"] = __data.tradeId ;

    __jsonData["medal"] = __data.medal ;

    __jsonData["cell"] = __data.cell ;

    __jsonData["gear"] = SimJsonGearDataSerializer.Serialize( __data.gear ) ;

    return __jsonData ;
  }
}


/// <summary>
/// trade starts as a zero-length array rather than null, so callers and the serializer can loop
/// over it without a null check.
/// </summary>
public class SimJsonTradeLineupData {

  public int lineupId ;

  public SimJsonTradeData[] trade = new SimJsonTradeData[0] ;
}

//----
// jSON serializer
//----
public class SimJsonTradeLineupDataSerializer {

  public static SimJsonTradeLineupData Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTradeLineupData __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  public static SimJsonTradeLineupData DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTradeLineupData __data = new SimJsonTradeLineupData() ;

    // int
    {
      DRAROTEC.SysJsonData __jsonData_lineupId = __jsonData.Pickout("lineupId");

      // The comment above names only the type; the key read here is "lineupId", narrowed from long
      // like the other int fields.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeLineupData.lineupId", ref __jsonData_lineupId, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.lineupId = (int)__jsonData_lineupId.GetLong() ;
      }
    }


    // SimJsonTradeData[]
    {
      DRAROTEC.SysJsonData __jsonData_trade = __jsonData.Pickout("trade");

      // When "trade" is a list, the array is rebuilt at the list's length; otherwise trade stays
      // the empty array it was constructed with.
      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradeLineupData.trade", ref __jsonData_trade, DRAROTEC.SysJsonType.List, true ) ) {

        // Sized from Count before the loop, so each index from 0 to Count - 1 is written exactly
        // once: a list of 3 entries gives an array of length 3, and an empty list gives length 0.
        __data.trade = new SimJsonTradeData[__jsonData_trade.Count] ;
        for( int i = 0; i < __jsonData_trade.Count; ++i ) {

          // Each entry goes through the full SimJsonTradeData deserializer, including its own
          // VerifyEmptyObject, so a bad key in one entry is reported against that entry.
          __data.trade[i] = SimJsonTradeDataSerializer.DeserializeJsonData( __jsonData_trade[i] ) ;
        }
      }
    }

    // Called after both keys have been picked out of the lineup object.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTradeLineupData", __jsonData ) ;

    return __data ;
  }

  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTradeLineupData __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["lineupId"] = __data.lineupId ;

    // One Add per array element, in array order; the default zero-length array adds nothing.
    foreach( var __data_trade in __data.trade ){
      __jsonData["trade"].Add( SimJsonTradeDataSerializer.Serialize( __data_trade ) ) ;
    }

    return __jsonData ;
  }
}


/// <summary>
/// Holds the response code, message and status that the request class returns from GetResCode,
/// GetErrorMessage and GetResStatus.
/// </summary>
public class SimJsonTradePurchase {

  public int res ;

  public string msg = string.Empty ;

  public int stat ;
}

//----
// jSON serializer
//----
public class SimJsonTradePurchaseSerializer {

  public static SimJsonTradePurchase Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTradePurchase __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// Only "res" passes the trailing true to Verify; msg and stat are passed without it. A reply
  /// lacking them leaves msg empty and stat at 0.
  /// </summary>
  public static SimJsonTradePurchase DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTradePurchase __data = new SimJsonTradePurchase() ;

    // int res
    {
      DRAROTEC.SysJsonData __jsonData_res = __jsonData.Pickout("res");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradePurchase.res", ref __jsonData_res, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.res = (int)__jsonData_res.GetLong() ;
      }
    }


    // string msg
    {
      DRAROTEC.SysJsonData __jsonData_msg = __jsonData.Pickout("msg");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradePurchase.msg", ref __jsonData_msg, DRAROTEC.SysJsonType.String ) ) {

        __data.msg = __jsonData_msg.GetString() ;
      }
    }


    // int stat
    {
      DRAROTEC.SysJsonData __jsonData_stat = __jsonData.Pickout("stat");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTradePurchase.stat", ref __jsonData_stat, DRAROTEC.SysJsonType.Long ) ) {

        __data.stat = (int)__jsonData_stat.GetLong() ;
      }
    }

    // Runs after the three keys have been picked out.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTradePurchase", __jsonData ) ;

    return __data ;
  }

  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTradePurchase __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["res"] = __data.res ;

    __jsonData["msg"] = __data.msg ;

    __jsonData["stat"] = __data.stat ;

    return __jsonData ;
  }
}


//----
// http dummy server
//----
public class SimSeqDummyServerTradePurchase : DRAROTEC.SimSeqHttpDummyServerBase {

  private SimSeqHttpRequestTradePurchase request_ ;

  /// <summary>
  /// Keeps the request that created this server, which is passed in as this during phase 0 of
  /// cmdDummyServer.
  /// </summary>
  public SimSeqDummyServerTradePurchase(
    SimSeqHttpRequestTradePurchase request
  )
  {
    request_ = request ;
  }

  /// <summary>
  /// Completes at once with a freshly built result, so the dummy reply is res 0, msg "" and stat 0,
  /// which GetResCode then reports as 0 rather than -1.
  /// </summary>
  protected override void cmdEntry() 
  {
    SimJsonTradePurchase jsonObj = new SimJsonTradePurchase() ;

    Done( jsonObj ) ;
  }
}

// POST
// /game/gacha/TradePurchase.do
//
//----
// SimSeqHttpRequestTradePurchase
//----
//
public class SimSeqHttpRequestTradePurchase : SimSeqHttpRequestBase {

  /// <summary>
  /// Paired with __tradeId__set so that setupField_ can tell an ID set to 0 from one never set.
  /// </summary>
  private int __tradeId ;
  private bool __tradeId__set = false;

  private SimJsonTradePurchase __jsonResult ;

  private DRAROTEC.SysCommandRequest request_ = null;

  public SimSeqHttpRequestTradePurchase(
  )
  {
      
  }

  /// <summary>
  /// The setter marks the field as set, so assigning 0 still sends "tradeId" with the value "0",
  /// while never assigning sends no field at all.
  /// </summary>
  public int tradeId {
    get{ return __tradeId ; }
    set{ __tradeId = value ; __tradeId__set = true ; }
  }

  /// <summary>
  /// Null until Deserialize runs or phase 1 of cmdDummyServer stores the dummy result; the three
  /// result getters below test for that null.
  /// </summary>
  public SimJsonTradePurchase jsonResult {
    get{ return __jsonResult ; }
  }

  /// <summary>
  /// The returned path carries the /socialsv prefix ahead of the route shown in the header comment
  /// above the class.
  /// </summary>
  protected override string url {
    get{ return "/socialsv/game/gacha/TradePurchase.do" ; }
  }

  /// <summary>
  /// Adds the field as decimal text from int.ToString only when the setter has run; otherwise the
  /// request carries no tradeId field.
  /// </summary>
  protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {

    if (__tradeId__set) {
      httpRequest.AddField("tradeId", __tradeId.ToString());
    }
  }

  /// <summary>
  /// Parses the reply, updates the shared client wait, then stores and returns the typed result, so
  /// jsonResult is set whenever this returns without throwing.
  /// </summary>
  protected override object Deserialize(string __jsonText) {
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;

    // Looked up with Find rather than Pickout; when present, its intValue overwrites the static
    // SimSeqHttpRequestManager.client_wait that every request class shares.
    var cw = __jsonData.Find("client_wait");

    if( cw != null )
    {
          SimSeqHttpRequestManager.client_wait = cw.intValue;
    }

    __jsonResult = SimJsonTradePurchaseSerializer.DeserializeJsonData( __jsonData ) ;
    return __jsonResult ;
  }

  /// <summary>
  /// Runs in two calls: phase 0 starts the dummy server and waits for it, and phase 1 takes the
  /// result it left in lastRequest.
  /// </summary>
  protected override void cmdDummyServer() 
  {
    switch( phase ) {
    case 0:
      // Passes this request to the dummy server and waits on the sequence returned by
      // setupDummyServer_; phase is advanced here so the next call reaches case 1.
      WaitSequence( setupDummyServer_(new SimSeqDummyServerTradePurchase(this))) ;
      ++phase ;
      break ;
    case 1:
      // The as cast yields null if lastRequest.result is not a SimJsonTradePurchase; the result
      // getters then return -1 and an empty message.
      __jsonResult = lastRequest.result as SimJsonTradePurchase;
      Done(__jsonResult);
      break ;
    }
  }

  /// <summary>
  /// Returns -1 while no result exists, which lets callers tell a missing reply apart from a reply
  /// whose res defaulted to 0.
  /// </summary>
  protected override int GetResCode() {
    if( __jsonResult == null ) { return -1 ; }

    return __jsonResult.res ;
  }

  /// <summary>
  /// Returns string.Empty, not null, while no result exists, so callers can use the message
  /// directly.
  /// </summary>
  protected override string GetErrorMessage() {
    if( __jsonResult == null ) { return string.Empty ; }

    return __jsonResult.msg ;
  }

  /// <summary>
  /// Same -1 rule as GetResCode, reading stat instead of res.
  /// </summary>
  protected override int GetResStatus() {
    if( __jsonResult == null ) { return -1 ; }

    return __jsonResult.stat ;
  }
}

/// <summary>
/// Reply for the tutorial battle parameter request: the res, msg and stat envelope plus a nested
/// battleParameter, which starts as a new object and so is never null after construction.
/// </summary>
public class SimJsonTutorialBattleParameter {

  public int res ;

  public string msg = string.Empty ;

  public int stat ;

  public SimJsonBattleParameterData battleParameter = new SimJsonBattleParameterData() ;
}

//----
// jSON serializer
//----
public class SimJsonTutorialBattleParameterSerializer {

  public static SimJsonTutorialBattleParameter Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTutorialBattleParameter __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// res and battleParameter pass the trailing true to Verify, while msg and stat are passed
  /// without it; a failed key leaves its default in place.
  /// </summary>
  public static SimJsonTutorialBattleParameter DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTutorialBattleParameter __data = new SimJsonTutorialBattleParameter() ;

    // int res
    {
      DRAROTEC.SysJsonData __jsonData_res = __jsonData.Pickout("res");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleParameter.res", ref __jsonData_res, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.res = (int)__jsonData_res.GetLong() ;
      }
    }


    // string msg
    {
      DRAROTEC.SysJsonData __jsonData_msg = __jsonData.Pickout("msg");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleParameter.msg", ref __jsonData_msg, DRAROTEC.SysJsonType.String ) ) {

        __data.msg = __jsonData_msg.GetString() ;
      }
    }


    // int stat
    {
      DRAROTEC.SysJsonData __jsonData_stat = __jsonData.Pickout("stat");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleParameter.stat", ref __jsonData_stat, DRAROTEC.SysJsonType.Long ) ) {

        __data.stat = (int)__jsonData_stat.GetLong() ;
      }
    }


    // Dictionary battleParameter
    {
      DRAROTEC.SysJsonData __jsonData_battleParameter = __jsonData.Pickout("battleParameter");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleParameter.battleParameter", ref __jsonData_battleParameter, DRAROTEC.SysJsonType.Dictionary, true ) ) {

        // The nested dictionary is read by SimJsonBattleParameterDataSerializer, and the new
        // object it returns replaces the default instance.
        __data.battleParameter = SimJsonBattleParameterDataSerializer.DeserializeJsonData( __jsonData_battleParameter ) ;
      }
    }

    // Runs after the four keys have been picked out of the reply object.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTutorialBattleParameter", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Writes res, msg, stat and the nested battleParameter on every call.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTutorialBattleParameter __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["res"] = __data.res ;

    __jsonData["msg"] = __data.msg ;

    __jsonData["stat"] = __data.stat ;

    __jsonData["battleParameter"] = SimJsonBattleParameterDataSerializer.Serialize( __data.battleParameter ) ;

    return __jsonData ;
  }
}


//----
// http dummy server
//----
public class SimSeqDummyServerTutorialBattleParameter : DRAROTEC.SimSeqHttpDummyServerBase {

  private SimSeqHttpRequestTutorialBattleParameter request_ ;

  /// <summary>
  /// Stores the request passed as this from phase 0 of
  /// SimSeqHttpRequestTutorialBattleParameter.cmdDummyServer.
  /// </summary>
  public SimSeqDummyServerTutorialBattleParameter(
    SimSeqHttpRequestTutorialBattleParameter request
  )
  {
    request_ = request ;
  }

  /// <summary>
  /// Finishes at once with default values: res 0, msg "", stat 0 and a freshly constructed
  /// battleParameter.
  /// </summary>
  protected override void cmdEntry() 
  {
    SimJsonTutorialBattleParameter jsonObj = new SimJsonTutorialBattleParameter() ;

    Done( jsonObj ) ;
  }
}

// POST
// /game/tutorial/TutorialBattleParameter.do
//
//----
// SimSeqHttpRequestTutorialBattleParameter
//----
//
public class SimSeqHttpRequestTutorialBattleParameter : SimSeqHttpRequestBase {

  /// <summary>
  /// Flag-backed like tradeId in the purchase request: the field is sent only after the questId
  /// setter has run, even when the value set is 0.
  /// </summary>
  private int __questId ;
  private bool __questId__set = false;

  private SimJsonTutorialBattleParameter __jsonResult ;

  private DRAROTEC.SysCommandRequest request_ = null;

  public SimSeqHttpRequestTutorialBattleParameter(
  )
  {
      
  }

  public int questId {
    get{ return __questId ; }
    set{ __questId = value ; __questId__set = true ; }
  }

  public SimJsonTutorialBattleParameter jsonResult {
    get{ return __jsonResult ; }
  }

  /// <summary>
  /// Path sent for this request, with the same /socialsv prefix as the purchase request.
  /// </summary>
  protected override string url {
    get{ return "/socialsv/game/tutorial/TutorialBattleParameter.do" ; }
  }

  /// <summary>
  /// Adds questId as decimal text only when it has been set; a request built without setting it
  /// sends no fields.
  /// </summary>
  protected override void setupField_( DRAROTEC.SysHttpRequest httpRequest ) {

    if (__questId__set) {
      httpRequest.AddField("questId", __questId.ToString());
    }
  }

  /// <summary>
  /// Updates the shared static client_wait when the reply carries "client_wait", then stores the
  /// typed reply in jsonResult before returning it.
  /// </summary>
  protected override object Deserialize(string __jsonText) {
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;

    var cw = __jsonData.Find("client_wait");

    if( cw != null )
    {
          SimSeqHttpRequestManager.client_wait = cw.intValue;
    }

    __jsonResult = SimJsonTutorialBattleParameterSerializer.DeserializeJsonData( __jsonData ) ;
    return __jsonResult ;
  }

  /// <summary>
  /// Same two-phase flow as the purchase request: start and wait on the dummy server, then collect
  /// lastRequest.result on the next call.
  /// </summary>
  protected override void cmdDummyServer() 
  {
    switch( phase ) {
    case 0:
      WaitSequence( setupDummyServer_(new SimSeqDummyServerTutorialBattleParameter(this))) ;
      ++phase ;
      break ;
    case 1:
      // A result of any other type makes the as cast yield null, so GetResCode and GetResStatus
      // then return -1.
      __jsonResult = lastRequest.result as SimJsonTutorialBattleParameter;
      Done(__jsonResult);
      break ;
    }
  }

  /// <summary>
  /// -1 marks "no result yet"; after a dummy run, res is 0 because the dummy server sends a default
  /// object.
  /// </summary>
  protected override int GetResCode() {
    if( __jsonResult == null ) { return -1 ; }

    return __jsonResult.res ;
  }

  /// <summary>
  /// An empty string rather than null when no result exists.
  /// </summary>
  protected override string GetErrorMessage() {
    if( __jsonResult == null ) { return string.Empty ; }

    return __jsonResult.msg ;
  }

  /// <summary>
  /// Reads stat, with the same -1 for a missing result.
  /// </summary>
  protected override int GetResStatus() {
    if( __jsonResult == null ) { return -1 ; }

    return __jsonResult.stat ;
  }
}

/// <summary>
/// Reply envelope of res, msg and stat plus nextTutorialId; the ints default to 0 and msg to
/// string.Empty.
/// </summary>
public class SimJsonTutorialBattleResult {

  public int res ;

  public string msg = string.Empty ;

  public int stat ;

  public int nextTutorialId ;
}

//----
// jSON serializer
//----
public class SimJsonTutorialBattleResultSerializer {

  public static SimJsonTutorialBattleResult Deserialize(
    string __jsonText
  ){
    DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText( __jsonText ) ;
    return DeserializeJsonData( jsonData ) ;
  }

  public static string Serialize(
      SimJsonTutorialBattleResult __data
  ){
    return SerializeJsonData( __data ).ToString( true, true ) ;
  }

  /// <summary>
  /// Only res passes the trailing true to Verify. A reply lacking nextTutorialId leaves it at 0,
  /// which is indistinguishable here from an explicit 0.
  /// </summary>
  public static SimJsonTutorialBattleResult DeserializeJsonData(
    DRAROTEC.SysJsonData __jsonData
  ){
    SimJsonTutorialBattleResult __data = new SimJsonTutorialBattleResult() ;

    // int res
    {
      DRAROTEC.SysJsonData __jsonData_res = __jsonData.Pickout("res");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleResult.res", ref __jsonData_res, DRAROTEC.SysJsonType.Long, true ) ) {

        __data.res = (int)__jsonData_res.GetLong() ;
      }
    }


    // string msg
    {
      DRAROTEC.SysJsonData __jsonData_msg = __jsonData.Pickout("msg");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleResult.msg", ref __jsonData_msg, DRAROTEC.SysJsonType.String ) ) {

        __data.msg = __jsonData_msg.GetString() ;
      }
    }


    // int stat
    {
      DRAROTEC.SysJsonData __jsonData_stat = __jsonData.Pickout("stat");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleResult.stat", ref __jsonData_stat, DRAROTEC.SysJsonType.Long ) ) {

        __data.stat = (int)__jsonData_stat.GetLong() ;
      }
    }


    // int nextTutorialId
    {
      DRAROTEC.SysJsonData __jsonData_nextTutorialId = __jsonData.Pickout("nextTutorialId");

      if( DRAROTEC.SysJsonUtil.Verify( "SimJsonTutorialBattleResult.nextTutorialId", ref __jsonData_nextTutorialId, DRAROTEC.SysJsonType.Long ) ) {

        // Narrowed from long with a plain cast, so an out-of-range value wraps in an unchecked
        // context instead of failing.
        __data.nextTutorialId = (int)__jsonData_nextTutorialId.GetLong() ;
      }
    }

    // Runs after res, msg, stat and nextTutorialId have been picked out of the reply.
    DRAROTEC.SysJsonUtil.VerifyEmptyObject( "SimJsonTutorialBattleResult", __jsonData ) ;

    return __data ;
  }

  /// <summary>
  /// Emits all four keys, writing nextTutorialId as 0 when it was never read or set.
  /// </summary>
  public static DRAROTEC.SysJsonData SerializeJsonData(
      SimJsonTutorialBattleResult __data
  ){
    DRAROTEC.SysJsonData __jsonData = DRAROTEC.SysJsonData.CreateDictionary() ;

    __jsonData["res"] = __data.res ;

    __jsonData["msg"] = __data.msg ;

    __jsonData["stat"] = __data.stat ;

    __jsonData["nextTutorialId"] = __data.nextTutorialId ;

    return __jsonData ;
  }
}

}
