// ※ このファイルはjsonからのコード生成機能によって生成されています
using System;


namespace Simulation
{

/// <summary>
/// レベルの基底データを表現するJsonクラス
/// </summary>
public class SimJsonLevelBaseData
{
	/// <summary>
	/// Every array field starts as an empty array rather than null, so code reading an instance
	/// whose array was never filled sees Length 0 instead of a null reference.
	/// </summary>
	public Int32[] playerLevel = new Int32[0];
	/// <summary>
	/// gearLevel1 through gearLevel7 are seven separate arrays that differ only by suffix, and
	/// gearExp1 through gearExp7 follow the same numbering. Changing the count means adding or
	/// removing fields in both groups.
	/// </summary>
	public Int32[] gearLevel1 = new Int32[0];
	public Int32[] gearLevel2 = new Int32[0];
	public Int32[] gearLevel3 = new Int32[0];
	public Int32[] gearLevel4 = new Int32[0];
	public Int32[] gearLevel5 = new Int32[0];
	public Int32[] gearLevel6 = new Int32[0];
	public Int32[] gearLevel7 = new Int32[0];
	public Int32[] gearExp1 = new Int32[0];
	public Int32[] gearExp2 = new Int32[0];
	public Int32[] gearExp3 = new Int32[0];
	public Int32[] gearExp4 = new Int32[0];
	public Int32[] gearExp5 = new Int32[0];
	public Int32[] gearExp6 = new Int32[0];
	public Int32[] gearExp7 = new Int32[0];
	/// <summary>
	/// power, critical, hp, attack and defence hold SimJsonLevelCalcData elements rather than plain
	/// Int32 values.
	/// </summary>
	public SimJsonLevelCalcData[] power = new SimJsonLevelCalcData[0];
	/// <summary>
	/// The float fields have no initializer, so they hold 0 until something assigns them.
	/// </summary>
	public float powerRate;
	public SimJsonLevelCalcData[] critical = new SimJsonLevelCalcData[0];
	public float propertyRate;
	public float criticalRate;
	public SimJsonLevelCalcData[] hp = new SimJsonLevelCalcData[0];
	public SimJsonLevelCalcData[] attack = new SimJsonLevelCalcData[0];
	public SimJsonLevelCalcData[] defence = new SimJsonLevelCalcData[0];
	/// <summary>
	/// limitLevelMax uses the same 1 to 7 numbering as the gear arrays, across four groups: the
	/// plain arrays and the Exp, Gold and Evolve variants, 28 arrays in all.
	/// </summary>
	public Int32[] limitLevelMax1 = new Int32[0];
	public Int32[] limitLevelMax2 = new Int32[0];
	public Int32[] limitLevelMax3 = new Int32[0];
	public Int32[] limitLevelMax4 = new Int32[0];
	public Int32[] limitLevelMax5 = new Int32[0];
	public Int32[] limitLevelMax6 = new Int32[0];
	public Int32[] limitLevelMax7 = new Int32[0];
	public Int32[] limitLevelMax1Exp = new Int32[0];
	public Int32[] limitLevelMax2Exp = new Int32[0];
	public Int32[] limitLevelMax3Exp = new Int32[0];
	public Int32[] limitLevelMax4Exp = new Int32[0];
	public Int32[] limitLevelMax5Exp = new Int32[0];
	public Int32[] limitLevelMax6Exp = new Int32[0];
	public Int32[] limitLevelMax7Exp = new Int32[0];
	public Int32[] limitLevelMax1Gold = new Int32[0];
	public Int32[] limitLevelMax2Gold = new Int32[0];
	public Int32[] limitLevelMax3Gold = new Int32[0];
	public Int32[] limitLevelMax4Gold = new Int32[0];
	public Int32[] limitLevelMax5Gold = new Int32[0];
	public Int32[] limitLevelMax6Gold = new Int32[0];
	public Int32[] limitLevelMax7Gold = new Int32[0];
	public Int32[] limitLevelMax1Evolve = new Int32[0];
	public Int32[] limitLevelMax2Evolve = new Int32[0];
	public Int32[] limitLevelMax3Evolve = new Int32[0];
	public Int32[] limitLevelMax4Evolve = new Int32[0];
	public Int32[] limitLevelMax5Evolve = new Int32[0];
	public Int32[] limitLevelMax6Evolve = new Int32[0];
	public Int32[] limitLevelMax7Evolve = new Int32[0];
	/// <summary>
	/// Like the other floats, these two bonuses default to 0 when nothing assigns them.
	/// </summary>
	public float gearSameMonsterBonus;
	public float gearSamePartsBonus;
}

}
