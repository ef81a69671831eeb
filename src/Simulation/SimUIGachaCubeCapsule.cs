/*
 * Turns on only the cube child whose index matches the capsule colour chosen from the set flag and
 * rarity, turning every other child off.
 */
namespace Simulation
{
	using UnityEngine;

	/// <summary>
	/// カプセル用ガチャキューブ情報
	/// </summary>
	public class SimUIGachaCubeCapsule : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] _goCubes = null;						//!< レアリティの色で設定しているオブジェクトの配列         

		public GameObject[] goCubes { get { return _goCubes; } }

		/// <summary>
		/// カプセル色設定
		/// </summary>
		public void Setup(bool gearSet, int rarity)
		{
			var capsuleColor = SimGachaUtil.GetCapsuleColor(gearSet, rarity);
			for (int i = 0; i < goCubes.Length; i++) {
				goCubes[i].SetActive(i == capsuleColor);
			}
		}
	}
}
