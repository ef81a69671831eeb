namespace Simulation
{
	using System;

	public class SimJsonLevelBaseDataSerializer
	{
		// Deserialize
		public static SimJsonLevelBaseData Deserialize(string __jsonText)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
			return DeserializeJsonData(jsonData);
		}

		// Serialize
		public static string Serialize(SimJsonLevelBaseData __data)
		{
			return SerializeJsonData(__data).ToString(true, true);
		}

		// DeserializeJsonData
		public static SimJsonLevelBaseData DeserializeJsonData(DRAROTEC.SysJsonData __jsonData)
		{
			SimJsonLevelBaseData data = new SimJsonLevelBaseData();
			{
				var field = __jsonData.Pickout("playerLevel");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.playerLevel",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.playerLevel = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.playerLevel[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel1");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel1",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel1 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel1[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel2");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel2",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel2 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel2[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel3");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel3",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel3 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel3[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel4");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel4",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel4 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel4[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel5");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel5",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel5 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel5[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel6");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel6",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel6 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel6[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearLevel7");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearLevel7",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearLevel7 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearLevel7[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp1");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp1",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp1 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp1[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp2");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp2",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp2 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp2[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp3");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp3",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp3 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp3[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp4");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp4",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp4 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp4[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp5");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp5",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp5 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp5[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp6");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp6",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp6 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp6[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearExp7");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearExp7",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearExp7 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.gearExp7[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("powerRate");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.powerRate",
						ref field,
						DRAROTEC.SysJsonType.Double,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.powerRate = (float)field.GetDouble();
				}
			}
			{
				var field = __jsonData.Pickout("propertyRate");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.propertyRate",
						ref field,
						DRAROTEC.SysJsonType.Double,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.propertyRate = (float)field.GetDouble();
				}
			}
			{
				var field = __jsonData.Pickout("criticalRate");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.criticalRate",
						ref field,
						DRAROTEC.SysJsonType.Double,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.criticalRate = (float)field.GetDouble();
				}
			}
			{
				var field = __jsonData.Pickout("power");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.power",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.power = new SimJsonLevelCalcData[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.power[i0] = SimJsonLevelCalcDataSerializer.DeserializeJsonData(field[i0]);
					}
				}
			}
			{
				var field = __jsonData.Pickout("critical");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.critical",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.critical = new SimJsonLevelCalcData[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.critical[i0] = SimJsonLevelCalcDataSerializer.DeserializeJsonData(field[i0]);
					}
				}
			}
			{
				var field = __jsonData.Pickout("hp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.hp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.hp = new SimJsonLevelCalcData[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.hp[i0] = SimJsonLevelCalcDataSerializer.DeserializeJsonData(field[i0]);
					}
				}
			}
			{
				var field = __jsonData.Pickout("attack");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.attack",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.attack = new SimJsonLevelCalcData[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.attack[i0] = SimJsonLevelCalcDataSerializer.DeserializeJsonData(field[i0]);
					}
				}
			}
			{
				var field = __jsonData.Pickout("defence");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.defence",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.defence = new SimJsonLevelCalcData[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.defence[i0] = SimJsonLevelCalcDataSerializer.DeserializeJsonData(field[i0]);
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax1");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax1",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax1 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax1[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax2");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax2",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax2 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax2[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax3");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax3",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax3 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax3[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax4");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax4",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax4 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax4[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax5");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax5",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax5 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax5[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax6");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax6",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax6 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax6[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax7");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax7",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax7 = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax7[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax1Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax1Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax1Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax1Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax2Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax2Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax2Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax2Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax3Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax3Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax3Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax3Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax4Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax4Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax4Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax4Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax5Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax5Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax5Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax5Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax6Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax6Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax6Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax6Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax7Exp");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax7Exp",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax7Exp = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax7Exp[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax1Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax1Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax1Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax1Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax2Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax2Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax2Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax2Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax3Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax3Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax3Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax3Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax4Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax4Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax4Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax4Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax5Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax5Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax5Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax5Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax6Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax6Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax6Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax6Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax7Gold");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax7Gold",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax7Gold = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax7Gold[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax1Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax1Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax1Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax1Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax2Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax2Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax2Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax2Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax3Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax3Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax3Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax3Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax4Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax4Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax4Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax4Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax5Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax5Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax5Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax5Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax6Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax6Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax6Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax6Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("limitLevelMax7Evolve");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.limitLevelMax7Evolve",
						ref field,
						DRAROTEC.SysJsonType.List,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.limitLevelMax7Evolve = new int[field.Count];
					for (int i0 = 0; i0 < field.Count; ++i0)
					{
						data.limitLevelMax7Evolve[i0] = (int)field[i0].GetLong();
					}
				}
			}
			{
				var field = __jsonData.Pickout("gearSameMonsterBonus");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearSameMonsterBonus",
						ref field,
						DRAROTEC.SysJsonType.Double,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearSameMonsterBonus = (float)field.GetDouble();
				}
			}
			{
				var field = __jsonData.Pickout("gearSamePartsBonus");
				if (DRAROTEC.SysJsonUtil.Verify(
						"SimJsonLevelBaseData.gearSamePartsBonus",
						ref field,
						DRAROTEC.SysJsonType.Double,
						true,
						double.MinValue,
						double.MaxValue,
						null))
				{
					data.gearSamePartsBonus = (float)field.GetDouble();
				}
			}

			DRAROTEC.SysJsonUtil.VerifyEmptyObject("SimJsonLevelBaseData", __jsonData);
			return data;
		}

		// SerializeJsonData
		public static DRAROTEC.SysJsonData SerializeJsonData(SimJsonLevelBaseData __data)
		{
			DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateDictionary();
			{
				long listElement;
				foreach (int el in __data.playerLevel)
				{
					listElement = el;
					jsonData["playerLevel"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel1)
				{
					listElement = el;
					jsonData["gearLevel1"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel2)
				{
					listElement = el;
					jsonData["gearLevel2"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel3)
				{
					listElement = el;
					jsonData["gearLevel3"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel4)
				{
					listElement = el;
					jsonData["gearLevel4"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel5)
				{
					listElement = el;
					jsonData["gearLevel5"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel6)
				{
					listElement = el;
					jsonData["gearLevel6"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearLevel7)
				{
					listElement = el;
					jsonData["gearLevel7"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp1)
				{
					listElement = el;
					jsonData["gearExp1"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp2)
				{
					listElement = el;
					jsonData["gearExp2"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp3)
				{
					listElement = el;
					jsonData["gearExp3"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp4)
				{
					listElement = el;
					jsonData["gearExp4"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp5)
				{
					listElement = el;
					jsonData["gearExp5"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp6)
				{
					listElement = el;
					jsonData["gearExp6"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.gearExp7)
				{
					listElement = el;
					jsonData["gearExp7"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			jsonData["powerRate"] = (DRAROTEC.SysJsonData)((double)__data.powerRate);
			jsonData["propertyRate"] = (DRAROTEC.SysJsonData)((double)__data.propertyRate);
			jsonData["criticalRate"] = (DRAROTEC.SysJsonData)((double)__data.criticalRate);
			{
				foreach (SimJsonLevelCalcData listElement in __data.power)
				{
					jsonData["power"].Add((DRAROTEC.SysJsonData)SimJsonLevelCalcDataSerializer.SerializeJsonData(listElement));
				}
			}
			{
				foreach (SimJsonLevelCalcData listElement in __data.critical)
				{
					jsonData["critical"].Add((DRAROTEC.SysJsonData)SimJsonLevelCalcDataSerializer.SerializeJsonData(listElement));
				}
			}
			{
				foreach (SimJsonLevelCalcData listElement in __data.hp)
				{
					jsonData["hp"].Add((DRAROTEC.SysJsonData)SimJsonLevelCalcDataSerializer.SerializeJsonData(listElement));
				}
			}
			{
				foreach (SimJsonLevelCalcData listElement in __data.attack)
				{
					jsonData["attack"].Add((DRAROTEC.SysJsonData)SimJsonLevelCalcDataSerializer.SerializeJsonData(listElement));
				}
			}
			{
				foreach (SimJsonLevelCalcData listElement in __data.defence)
				{
					jsonData["defence"].Add((DRAROTEC.SysJsonData)SimJsonLevelCalcDataSerializer.SerializeJsonData(listElement));
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax1)
				{
					listElement = el;
					jsonData["limitLevelMax1"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax2)
				{
					listElement = el;
					jsonData["limitLevelMax2"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax3)
				{
					listElement = el;
					jsonData["limitLevelMax3"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax4)
				{
					listElement = el;
					jsonData["limitLevelMax4"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax5)
				{
					listElement = el;
					jsonData["limitLevelMax5"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax6)
				{
					listElement = el;
					jsonData["limitLevelMax6"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax7)
				{
					listElement = el;
					jsonData["limitLevelMax7"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax1Exp)
				{
					listElement = el;
					jsonData["limitLevelMax1Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax2Exp)
				{
					listElement = el;
					jsonData["limitLevelMax2Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax3Exp)
				{
					listElement = el;
					jsonData["limitLevelMax3Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax4Exp)
				{
					listElement = el;
					jsonData["limitLevelMax4Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax5Exp)
				{
					listElement = el;
					jsonData["limitLevelMax5Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax6Exp)
				{
					listElement = el;
					jsonData["limitLevelMax6Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax7Exp)
				{
					listElement = el;
					jsonData["limitLevelMax7Exp"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax1Gold)
				{
					listElement = el;
					jsonData["limitLevelMax1Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax2Gold)
				{
					listElement = el;
					jsonData["limitLevelMax2Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax3Gold)
				{
					listElement = el;
					jsonData["limitLevelMax3Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax4Gold)
				{
					listElement = el;
					jsonData["limitLevelMax4Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax5Gold)
				{
					listElement = el;
					jsonData["limitLevelMax5Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax6Gold)
				{
					listElement = el;
					jsonData["limitLevelMax6Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax7Gold)
				{
					listElement = el;
					jsonData["limitLevelMax7Gold"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax1Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax1Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax2Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax2Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax3Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax3Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax4Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax4Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax5Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax5Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax6Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax6Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			{
				long listElement;
				foreach (int el in __data.limitLevelMax7Evolve)
				{
					listElement = el;
					jsonData["limitLevelMax7Evolve"].Add((DRAROTEC.SysJsonData)listElement);
				}
			}
			jsonData["gearSameMonsterBonus"] = (DRAROTEC.SysJsonData)((double)__data.gearSameMonsterBonus);
			jsonData["gearSamePartsBonus"] = (DRAROTEC.SysJsonData)((double)__data.gearSamePartsBonus);

			return jsonData;
		}

	}
}
