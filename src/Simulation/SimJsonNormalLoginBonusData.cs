using DRAROTEC;

namespace Simulation
{
/// <summary>
/// シリアライズクラス
/// </summary>
public class SimJsonNormalLoginBonusData
{
	/// <summary>
	/// Only the data class is declared here, with no serializer beside it.
	/// </summary>
	public int month = 0;
	public int days = 0;
	/// <summary>
	/// Empty by default so code that loops over rewards needs no null check.
	/// </summary>
	public SimJsonLoginBonusRewardData[] rewards = new SimJsonLoginBonusRewardData[0];
}//class SimJsonNormalLoginBonusData

}// namespace Simulation
