using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	// =========================
	// 召喚連続エフェクト
	// =========================
	public class SimUIContinuationEff : MonoBehaviour
	{
	}
}
