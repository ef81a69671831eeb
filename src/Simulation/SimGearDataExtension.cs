/*
 * Extension methods read stat and element values from gear data and score gear for a
 * recommendation dialog. GetAttribute reads only the base element fields, while the other getters
 * add each base value to its Plus and PlusOrb bonuses. GetAllElements, GetTargetElement and
 * getSortValue build on the per-element getters. getSortValue looks up the gear's base data to
 * decide whether HP or power is the main stat, then adds an element total chosen by the dialog's
 * group type.
 */
namespace Simulation
{
	/// <summary>
	/// SimJsonGearDataの拡張（計算式などがプロジェクト、画面ごとに違い、
	/// ここをProtobufと同じように生成して調整しないといけないためExtensionで代用。
	/// </summary>
	public static class SimGearDataExtension
	{
		/// <summary>
		/// Ids 1–5 map to fire, water, wood, light and dark; any other id gives 0. Only the base
		/// values are read here, without Plus or Orb bonuses.
		/// </summary>
		public static int GetAttribute(this SimJsonGearData gearData, int attributeId)
		{
			var result = 0;
			// The case labels are GameDef constants, so the id passed in must use those same
			// values to match.
			switch(attributeId)
			{
			case GameDef.ATTRIBUTE_FIRE:
				result = gearData.fire;
				break;
			case GameDef.ATTRIBUTE_WATER:
				result = gearData.water;
				break;
			case GameDef.ATTRIBUTE_WOOD:
				result = gearData.wood;
				break;
			case GameDef.ATTRIBUTE_LIGHT:
				result = gearData.light;
				break;
			case GameDef.ATTRIBUTE_DARK:
				result = gearData.dark;
				break;
			}

			return result;
		}


		//BaseDataの属性を取得
		public static float GetAttribute( this SimJsonGearBaseData baseData, int attributeId )
		{
			// This overload maps ids the same way as the SimJsonGearData one but reads the base
			// data record, and its result is a float; an unmatched id returns 0f.
			var result = 0f;
			switch( attributeId )
			{
			case GameDef.ATTRIBUTE_FIRE:
				result = baseData.fire;
				break;
			case GameDef.ATTRIBUTE_WATER:
				result = baseData.water;
				break;
			case GameDef.ATTRIBUTE_WOOD:
				result = baseData.wood;
				break;
			case GameDef.ATTRIBUTE_LIGHT:
				result = baseData.light;
				break;
			case GameDef.ATTRIBUTE_DARK:
				result = baseData.dark;
				break;
			}

			return result;
		}

        public static int GetPower(this SimJsonGearData data)
        {
            // Each stat total is base + Plus + PlusOrb, e.g. 100 + 20 + 5 = 125, added as plain
            // ints with no overflow check.
            return data.power + data.powerPlus + data.powerPlusOrb;
        }

        public static int GetCritical(this SimJsonGearData data)
        {
            return data.critical + data.criticalPlus + data.criticalPlusOrb;
        }
		
        public static int GetHp(this SimJsonGearData data)
        {
            return data.hp + data.hpPlus + data.hpPlusOrb;
        }

        /// <summary>
        /// All five element getters share this three-part sum, and GetAllElements, GetTargetElement
        /// and getSortValue call them, so changing one changes those totals too.
        /// </summary>
        public static int GetFireElements(this SimJsonGearData data)
        {
            return data.fire + data.firePlus + data.firePlusOrb;
        }

        public static int GetWaterElements(this SimJsonGearData data)
        {
            return data.water + data.waterPlus + data.waterPlusOrb;
        }

        public static int GetWoodElements(this SimJsonGearData data)
        {
            return data.wood + data.woodPlus + data.woodPlusOrb;
        }

        public static int GetLightElements(this SimJsonGearData data)
        {
            return data.light + data.lightPlus + data.lightPlusOrb;
        }

        public static int GetDarkElements(this SimJsonGearData data)
        {
            return data.dark + data.darkPlus + data.darkPlusOrb;
        }

        /// <summary>
        /// The sum of all five element totals, each already including its bonuses.
        /// </summary>
        public static int GetAllElements(this SimJsonGearData data)
        {
			// Example: fire 10, water 0, wood 5, light 0 and dark 3 (bonuses already included)
			// gives 18.
			var result = 0;
            result += GetFireElements(data);
            result += GetWaterElements(data);
            result += GetWoodElements(data);
            result += GetLightElements(data);
            result += GetDarkElements(data);

            return result;
        }

		// 目的の属性を返す。
		public static int GetTargetElement(this SimJsonGearData data, SimUIEquipRecommendDialog.GroupElementType type)
		{
			// A group type with no case here, such as None, leaves the result at 0.
			var result = 0;
			switch(type)
			{
			case SimUIEquipRecommendDialog.GroupElementType.Fire:
				result = data.GetFireElements();
				break;
			case SimUIEquipRecommendDialog.GroupElementType.Water:
				result = data.GetWaterElements();
				break;
			case SimUIEquipRecommendDialog.GroupElementType.Wood:
				result = data.GetWoodElements();
				break;
			case SimUIEquipRecommendDialog.GroupElementType.Dark:
				result = data.GetDarkElements();
				break;
			case SimUIEquipRecommendDialog.GroupElementType.Light:
				result = data.GetLightElements();
				break;
			case SimUIEquipRecommendDialog.GroupElementType.All:
				result = data.GetAllElements();
				break;
			}
			return result;
		}
        
		// ソート結果として返したい値を返す
        // 全体ステ第一、同数→種別ステ
		public static int getSortValue(this SimJsonGearData data, SimUIEquipRecommendDialog.GroupElementType elementType = SimUIEquipRecommendDialog.GroupElementType.None)
        {
            // Example: HP gear with hp 300, hpPlus 50 and hpPlusOrb 0, sorted under the Fire group
            // with a fire total of 20, scores 370.
            int returnValue = 0;

			// Only base types 100–103 (HP) and 110–115 (attack) score; any other type scores 0.
			switch(SimBaseDataUtil.GetBaseData(data).type)
			{
				// HP
				case GameDef.GEAR_TYPE_ALL:
				case GameDef.GEAR_TYPE_G_HEAD:
				case GameDef.GEAR_TYPE_G_BODY:
				case GameDef.GEAR_TYPE_G_ARM:
					{
						// This adds the same three parts as GetHp, written out inline.
						returnValue += data.hp + data.hpPlus + data.hpPlusOrb;

						switch(elementType)
						{
						// None, or any group type not listed, adds no element, so HP gear scores
						// on its HP total alone.
						default: break;
						case SimUIEquipRecommendDialog.GroupElementType.Fire:
							returnValue += data.GetFireElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Water:
							returnValue += data.GetWaterElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Wood:
							returnValue += data.GetWoodElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Dark:
							returnValue += data.GetDarkElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Light:
							returnValue += data.GetLightElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.All:
							returnValue += data.GetAllElements();
							break;
						}

						break;
					}

				// 攻撃
				case GameDef.GEAR_TYPE_W_ALL:
				case GameDef.GEAR_TYPE_W_L_SWORD:
				case GameDef.GEAR_TYPE_W_LANCE:
				case GameDef.GEAR_TYPE_W_HAMMER:
				case GameDef.GEAR_TYPE_W_T_SWORD:
				case GameDef.GEAR_TYPE_W_BOW:
					{
						// 攻撃目標側にどうせ＊１が入っているのでここでは1にする。
						returnValue += (int)(((data.power + data.powerPlus + data.powerPlusOrb)) * 1);


						switch(elementType)
						{
						// With no matching group type, attack gear scores on its power total
						// alone.
						default: break;
						// For attack gear the element added is not the group's own: Fire adds
						// water, Water adds wood, Wood adds fire, Dark adds light and Light adds
						// dark.
						case SimUIEquipRecommendDialog.GroupElementType.Fire:
							returnValue += data.GetWaterElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Water:
							returnValue += data.GetWoodElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Wood:
							returnValue += data.GetFireElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Dark:
							returnValue += data.GetLightElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.Light:
							returnValue += data.GetDarkElements();
							break;
						case SimUIEquipRecommendDialog.GroupElementType.All:
							// The All group adds every element total for both HP and attack gear,
							// so its scores run higher than those of single-element groups.
							returnValue += data.GetAllElements();
							break;
						}

						break;
					}
			}

            // The stat total and the element total are added on one scale with no weighting. A
            // large element total can therefore outrank gear with a higher HP or power total.
            return returnValue;
        }

    }
}
