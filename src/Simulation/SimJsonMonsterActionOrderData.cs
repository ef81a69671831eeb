using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・指示データ
	/// </summary>
	public class SimJsonMonsterActionOrderData {
		/// <summary> 行動指示ID/p_mst_monster_action_order.order_id </summary>
		public int orderId;
		/// <summary> 行動指示の内容/p_mst_monster_action_order.param </summary>
		public SimJsonMonsterActionOrderParamData[] orders = new SimJsonMonsterActionOrderParamData[]{};
	}
}
