/*
 * Converts one guild's record between JSON text, a SysJsonData dictionary and SimJsonGuildData.
 * Deserialize parses the text and hands the tree to DeserializeJsonData, which picks out each
 * known key, checks its type, copies it into a new object, then checks that nothing unread
 * remains. Serialize goes the other way through SerializeJsonData and renders the dictionary with
 * ToString. Keys are picked out of the tree that is passed in, so after DeserializeJsonData that
 * tree no longer holds them.
 */
using System;
using DRAROTEC;

namespace Simulation
{
/// <summary>
/// Reads and writes one guild's data; all 19 keys are required and read in declaration order.
/// </summary>
public class SimJsonGuildDataSerializer
{
	//==============================================
	// デシリアライズ
	//==============================================
	public static SimJsonGuildData Deserialize(string __jsonText)
	{
		// The parsed tree stays local, so emptying it by the picks below affects no caller.
		SysJsonData jsonData = SysJsonData.CreateFromJsonText( __jsonText );

		return DeserializeJsonData( jsonData );
	}
	//==============================================
	// シリアライズ
	//==============================================
	public static string Serialize(SimJsonGuildData __data)
	{
		// No Verify check runs on this path; the record is written exactly as held.
		return SerializeJsonData( __data ).ToString( true, true );
	}
	//==============================================
	public static SimJsonGuildData DeserializeJsonData( SysJsonData __jsonData )
	{
		// Fields are set only inside each Verify branch, so a failed check leaves the value the
		// constructor gave and reading goes on with the next key.
		SimJsonGuildData __t = new SimJsonGuildData();
		// Each key is removed by Pickout as it is read, so at the end only keys this class does
		// not know remain.
		SysJsonData guildId = __jsonData.Pickout( "guildId" );
		// IS_REQUIRED makes Verify report a missing guildId; the field then keeps 0.
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildId", ref guildId, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.guildId = (int)guildId.GetLong();
		}

		SysJsonData guildName = __jsonData.Pickout( "guildName" );
		// Strings are required too, so an empty guildName still has to be present as a key.
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildName", ref guildName, SysJsonType.String, IS_REQUIRED:true) )
		{
			__t.guildName = guildName.GetString();
		}

		SysJsonData guildComment = __jsonData.Pickout( "guildComment" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildComment", ref guildComment, SysJsonType.String, IS_REQUIRED:true) )
		{
			__t.guildComment = guildComment.GetString();
		}

		SysJsonData memberNum = __jsonData.Pickout( "memberNum" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.memberNum", ref memberNum, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// Counts and levels are read as long and cast to int; values above int.MaxValue wrap
			// to negative.
			__t.memberNum = (int)memberNum.GetLong();
		}

		SysJsonData guildType = __jsonData.Pickout( "guildType" );
		// guildType and guildOfferType are copied as plain ints; no range or known-value check
		// happens here.
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildType", ref guildType, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.guildType = (int)guildType.GetLong();
		}

		SysJsonData guildOfferType = __jsonData.Pickout( "guildOfferType" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildOfferType", ref guildOfferType, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.guildOfferType = (int)guildOfferType.GetLong();
		}

		SysJsonData officeLevel = __jsonData.Pickout( "officeLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.officeLevel", ref officeLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// The levels from officeLevel through eventLevel are copied with no bound, so a zero
			// or negative level passes through unchanged.
			__t.officeLevel = (int)officeLevel.GetLong();
		}

		SysJsonData lodgeLevel = __jsonData.Pickout( "lodgeLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.lodgeLevel", ref lodgeLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.lodgeLevel = (int)lodgeLevel.GetLong();
		}

		SysJsonData hallLevel = __jsonData.Pickout( "hallLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.hallLevel", ref hallLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.hallLevel = (int)hallLevel.GetLong();
		}

		SysJsonData shopLevel = __jsonData.Pickout( "shopLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.shopLevel", ref shopLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.shopLevel = (int)shopLevel.GetLong();
		}

		SysJsonData questLevel = __jsonData.Pickout( "questLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.questLevel", ref questLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.questLevel = (int)questLevel.GetLong();
		}

		SysJsonData eventLevel = __jsonData.Pickout( "eventLevel" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.eventLevel", ref eventLevel, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.eventLevel = (int)eventLevel.GetLong();
		}

		SysJsonData guildGold = __jsonData.Pickout( "guildGold" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildGold", ref guildGold, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// guildGold and guildMedal share the int cast, so a total of 3000000000 would come
			// back negative.
			__t.guildGold = (int)guildGold.GetLong();
		}

		SysJsonData guildMedal = __jsonData.Pickout( "guildMedal" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.guildMedal", ref guildMedal, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.guildMedal = (int)guildMedal.GetLong();
		}

		SysJsonData memberMax = __jsonData.Pickout( "memberMax" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.memberMax", ref memberMax, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// memberMax is not compared with memberNum here, so a record with more members than
			// its maximum deserializes without complaint.
			__t.memberMax = (int)memberMax.GetLong();
		}

		SysJsonData nextNeedGold = __jsonData.Pickout( "nextNeedGold" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.nextNeedGold", ref nextNeedGold, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// nextNeedGold and nextNeedMedal are not compared with guildGold or guildMedal
			// anywhere in this method.
			__t.nextNeedGold = (int)nextNeedGold.GetLong();
		}

		SysJsonData nextNeedMedal = __jsonData.Pickout( "nextNeedMedal" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.nextNeedMedal", ref nextNeedMedal, SysJsonType.Long, IS_REQUIRED:true) )
		{
			__t.nextNeedMedal = (int)nextNeedMedal.GetLong();
		}

		SysJsonData masterId = __jsonData.Pickout( "masterId" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.masterId", ref masterId, SysJsonType.Long, IS_REQUIRED:true) )
		{
			// The cast keeps only the low 32 bits, so 4294967297 becomes 1 and two distinct server
			// ids could map to the same int.
			__t.masterId = (int)masterId.GetLong();
		}

		SysJsonData masterName = __jsonData.Pickout( "masterName" );
		if( SysJsonUtil.Verify( "SimJsonGuildData.masterName", ref masterName, SysJsonType.String, IS_REQUIRED:true) )
		{
			__t.masterName = masterName.GetString();
		}

		// Leftover keys are reported here; a new server key needs a field and a read above, or it
		// lands here.
		SysJsonUtil.VerifyEmptyObject( "SimJsonGuildData", __jsonData );
		// Reached whenever Verify and VerifyEmptyObject return normally, whatever Verify returned
		// for each key, so fields whose check failed still hold their defaults.
		return __t;
	}
	/// <summary>
	/// Reads the record without checking any field, so values that failed or wrapped on reading are
	/// written back as they are.
	/// </summary>
	public static SysJsonData SerializeJsonData( SimJsonGuildData __data )
	{
		// Writes all 19 keys, including empty strings, so output always fits the required-key
		// checks above.
		SysJsonData __jsonData = SysJsonData.CreateDictionary();
		// Each int is converted to SysJsonData as held; a value that wrapped on reading goes back
		// out in its wrapped form.
		__jsonData[ "guildId" ] = (SysJsonData)__data.guildId;
		__jsonData[ "guildName" ] = (SysJsonData)__data.guildName;
		__jsonData[ "guildComment" ] = (SysJsonData)__data.guildComment;
		__jsonData[ "memberNum" ] = (SysJsonData)__data.memberNum;
		__jsonData[ "guildType" ] = (SysJsonData)__data.guildType;
		__jsonData[ "guildOfferType" ] = (SysJsonData)__data.guildOfferType;
		__jsonData[ "officeLevel" ] = (SysJsonData)__data.officeLevel;
		__jsonData[ "lodgeLevel" ] = (SysJsonData)__data.lodgeLevel;
		__jsonData[ "hallLevel" ] = (SysJsonData)__data.hallLevel;
		__jsonData[ "shopLevel" ] = (SysJsonData)__data.shopLevel;
		__jsonData[ "questLevel" ] = (SysJsonData)__data.questLevel;
		__jsonData[ "eventLevel" ] = (SysJsonData)__data.eventLevel;
		__jsonData[ "guildGold" ] = (SysJsonData)__data.guildGold;
		__jsonData[ "guildMedal" ] = (SysJsonData)__data.guildMedal;
		__jsonData[ "memberMax" ] = (SysJsonData)__data.memberMax;
		__jsonData[ "nextNeedGold" ] = (SysJsonData)__data.nextNeedGold;
		__jsonData[ "nextNeedMedal" ] = (SysJsonData)__data.nextNeedMedal;
		__jsonData[ "masterId" ] = (SysJsonData)__data.masterId;
		// The write list follows the same key order as the reads above, so a field added to one
		// list can be matched against the other.
		__jsonData[ "masterName" ] = (SysJsonData)__data.masterName;
		// The dictionary is returned unrendered; Serialize turns it into text, and other callers
		// can nest it inside a larger tree.
		return __jsonData;
	}
}
}
