using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・判定データ
	/// </summary>
	public class SimJsonMonsterActionJudgeData {
		/// <summary> 条件ID/p_mst_monster_action_judge.cond_id </summary>
		public int condId;
		/// <summary> 行動指示ID/p_mst_monster_action_judge.order_id </summary>
		public int orderId;
		/// <summary> 条件となる経過時間（下限）/p_mst_monster_action_judge.passed_time_H </summary>
		public float passedTime_H;
		/// <summary> 条件となる経過時間（上限）/p_mst_monster_action_judge.passed_time_L </summary>
		public float passedTime_L;
		/// <summary> 条件となる残HP割合（下限）(1～10000 = 0.01%～100.00%) /p_mst_monster_action_judge.remain_rate_H </summary>
		public int remainRate_H;
		/// <summary> 条件となる残HP割合（上限）(1～10000 = 0.01%～100.00%) /p_mst_monster_action_judge.remain_rate_L </summary>
		public int remainRate_L;

		/// <summary> 条件値：挑発 /p_mst_monster_action_judge.condition_Ps </summary>
		public int condition_Ps;
		/// <summary> 条件値：暗闇 /p_mst_monster_action_judge.condition_Dk </summary>
		public int condition_Dk;
		/// <summary> 条件値：攻撃力増減 /p_mst_monster_action_judge.condition_Ag </summary>
		public int condition_Ag;
		/// <summary> 条件値：無敵 /p_mst_monster_action_judge.condition_Iv </summary>
		public int condition_Iv;
		/// <summary> 条件値：成長 /p_mst_monster_action_judge.condition_St </summary>
		public int condition_St;
		/// <summary> 条件値：変身 /p_mst_monster_action_judge.condition_ST </summary>
		public int condition_ST;
		/// <summary> 条件値：眠り /p_mst_monster_action_judge.condition_Sl </summary>
		public int condition_Sl;
		/// <summary> 条件値：ひるみ /p_mst_monster_action_judge.condition_Fl </summary>
		public int condition_Fl;
		/// <summary> 条件値：風圧 /p_mst_monster_action_judge.condition_Fr </summary>
		public int condition_Fr;
		/// <summary> 条件値：ぶっ飛び /p_mst_monster_action_judge.condition_Bi </summary>
		public int condition_Bi;
		/// <summary> 条件値：ショック /p_mst_monster_action_judge.condition_Sh </summary>
		public int condition_Sh;

		/// <summary> 条件値：オーラ・爆発 /p_mst_monster_action_judge.aura_Ba </summary>
		public int aura_Ba;
		/// <summary> 条件値：オーラ・ダメージ増減 /p_mst_monster_action_judge.aura_Dm </summary>
		public int aura_Dm; 
		/// <summary> 条件値：オーラ・回復 /p_mst_monster_action_judge.aura_Ht </summary>
		public int aura_Ht; 
		/// <summary> 条件値：オーラ・CT増減 /p_mst_monster_action_judge.aura_Cd </summary>
		public int aura_Cd; 


		/// <summary> 条件パラメータ/p_mst_monster_action_judge.parameter_H </summary>
		public int parameter_H;
		/// <summary> 条件パラメータ/p_mst_monster_action_judge.parameter_L </summary>
		public int parameter_L;

		/// <summary> 場所等の条件 /p_mst_monster_action_judge.place </summary>
		public int place;
		/// <summary> モンスター数（下限）/p_mst_monster_action_judge.monster_num_H </summary>
		public int monsterNum_H;
		/// <summary> モンスター数（上限）/p_mst_monster_action_judge.monster_num_L </summary>
		public int monsterNum_L;
		/// <summary> AIのブロックID/p_mst_monster_action_judge.aiBlockId </summary>
		public int aiBlockId;
	}
}
