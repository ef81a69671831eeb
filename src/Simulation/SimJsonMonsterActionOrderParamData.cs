using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・指示データ・行動指示内容
	/// </summary>
	public class SimJsonMonsterActionOrderParamData {
		/// <summary> 行動ID/p_mst_monster_action_order.param.action_type </summary>
		public int actionType;
		/// <summary> 行動間隔/p_mst_monster_action_order.param.interval </summary>
		public float interval;
		/// <summary> 開始点か/p_mst_monster_action_order.param.restart_point </summary>
		public bool restartPoint;
	}
}
