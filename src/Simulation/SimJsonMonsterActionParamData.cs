/*
 * Holds one action entry of a monster action pattern as plain public fields, with no logic of its
 * own. String fields start as string.Empty and array fields as empty arrays, so an unassigned
 * entry reads as empty rather than null, and numeric fields start at 0 or 0f.
 */
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// [SIM] モンスター行動・行動パターンデータ・行動内容データ
	/// </summary>
	public class SimJsonMonsterActionParamData {
		public string name = string.Empty;
		public int actionType;
		public int actionFunc;
		public float speed;
		public int loopCount;
		public int loopCountC;
		public float timeScale;
		public float loopTimeScale;
		public string effectName = string.Empty;
		public int permission;
		public string changeState = string.Empty;
		/// <summary>
		/// Frame windows come in four lettered pairs, A to D, each with a start and an end frame.
		/// The flipPos and flipDamage arrays use the same four letters.
		/// </summary>
		public int startFrameA;
		public int endFrameA;
		public int startFrameB;
		public int endFrameB;
		public int startFrameC;
		public int endFrameC;
		public int startFrameD;
		public int endFrameD;
		public int weakPoint;
		public int reactionDamageRate;
		public int reaction;
		public int trapAffect;
		public int shrinkRate;
		public int counterAction;
		public int startPos;
		public int startDamage;
		public int condGuard;
		public int thenAction;
		public string thenState = string.Empty;
		public int[] flipPosA = new int[]{};
		public int[] flipPosB = new int[]{};
		public int[] flipPosC = new int[]{};
		public int[] flipPosD = new int[]{};
		public int[] flipDamageA = new int[]{};
		public int[] flipDamageB = new int[]{};
		public int[] flipDamageC = new int[]{};
		public int[] flipDamageD = new int[]{};
		public int extraParam1;
		public int extraParam2;
		public int extraParam3;
		public int extraParam4;
		public int extraParam5;
		public SimJsonMonsterAttackHitInfo[] hitInfos = new SimJsonMonsterAttackHitInfo[]{};
	}
}
