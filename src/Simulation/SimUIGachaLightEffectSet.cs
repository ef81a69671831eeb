/*
 * Shows exactly one light effect object by rarity: index 0 for rarity 3, 1 for rarity 4, 2 for 5
 * and up, none below 3.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// カプセルの周りを発光させる設定
	/// </summary>
	public class SimUIGachaLightEffectSet : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] _goLightEffectSets = null;							//!< レアリティごとのオブジェクト

		public GameObject[] goLightEffectSets { get { return _goLightEffectSets; } }

		/// <summary>
		/// ライトエフェクト設定
		/// </summary>
		public void Setup(int rarity)
		{
			goLightEffectSets[0].SetActive(rarity == 3);
			goLightEffectSets[1].SetActive(rarity == 4);
			goLightEffectSets[2].SetActive(rarity >= 5);
		}
	}
}
