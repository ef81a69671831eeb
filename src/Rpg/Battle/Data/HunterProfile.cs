/*
 * Holds one hunter's battle setup: who the hunter is, the gear data for each slot, attack data,
 * the effect trigger and option values. Three getters map a GearType to the matching slot's field.
 */
using System;
using Simulation;

namespace Rpg.Battle.Data {

//-------------------------------------------------------------------
// ハンタープロフィール
//-------------------------------------------------------------------
public class HunterProfile {
	public uint					userSpid;			// supporter id
	public bool					isResponsible;
	public ActivityType			type;				// stamp
	public int					userId;
	public int					posId;				// 自分のユニットリストにいるユニット.
	public String				userName;
	public String				comment;
	
	// Data
	public SimJsonHunterData 		hunterData;
	public SimJsonGearBaseData		weaponBaseData;
	public SimJsonGearBurstBaseData	weaponGBBaseData;
	public SimJsonGearAffectBaseData weaponAffectBaseData;
	public SimJsonGearBaseData		helmetBaseData;
	public SimJsonGearBurstBaseData	helmetGBBaseData;
	public SimJsonGearBaseData		armorBaseData;
	public SimJsonGearBurstBaseData	armorGBBaseData;
	public SimJsonGearBaseData		gauntletBaseData;
	public SimJsonGearBurstBaseData	gauntletGBBaseData;
	public Data.BiAttackData		biAttackData;
	public Data.EffectTrigger		effectTrigger;

	public Data.HunterOption 		option;

	//BOOL群
	public bool						isNpcGearBurst;

	public HunterProfile() { }
	
	// ギアデータ情報を返す
	public SimJsonGearData GetGearData(GearType gearType) {
		// Reads through hunterData, so that field must be set first. Any gear type not listed
		// returns null.
		switch(gearType) {
			case GearType.Weapon:
				return this.hunterData.weapon;
			case GearType.Helmet:
				return this.hunterData.helmet;
			case GearType.Armor:
				return this.hunterData.armor;
			case GearType.Gauntlet:
				return this.hunterData.gauntlet;
		}
		
		return null;
	}

	// ギア基礎データを返す
	public SimJsonGearBaseData GetGearBaseData(GearType gearType) {
		
		// Same slot mapping as GetGearData, over the separately stored base data fields.
		switch(gearType) {
			case GearType.Weapon:
				return this.weaponBaseData;
			case GearType.Helmet:
				return this.helmetBaseData;
			case GearType.Armor:
				return this.armorBaseData;
			case GearType.Gauntlet:
				return this.gauntletBaseData;
		}
		
		return null;
	}
	
	// ギアバースト状態データを返す
	public SimJsonGearBurstBaseData GetGearBurstBaseData(GearType gearType) {
		
		// Same slot mapping, returning the gear burst base data; any type not listed gives null.
		switch(gearType) {
			case GearType.Weapon:
				return this.weaponGBBaseData;
			case GearType.Helmet:
				return this.helmetGBBaseData;
			case GearType.Armor:
				return this.armorGBBaseData;
			case GearType.Gauntlet:
				return this.gauntletGBBaseData;
		}
		
		return null;
	}
};

} //namespace Rpg.Battle.Data
