/*
 * Shows one of three rarity markers: rarity 3 shows the first, 4 shows the second, 5 or more shows
 * the third, and any value below 3 hides all of them.
 */
namespace Simulation
{
	public class SimUIGachaRarity : UnityEngine.MonoBehaviour 
	{
		[UnityEngine.SerializeField] UnityEngine.GameObject[] _goRarities;
		public UnityEngine.GameObject[] goRarities { get { return this._goRarities; } }
		
		[UnityEngine.SerializeField] UITexture _texFade;
		public UITexture texFade { get { return this._texFade; } }
		
		public void Setup(int rarity)
		{
			goRarities[0].SetActive(rarity == 3);
			goRarities[1].SetActive(rarity == 4);
			goRarities[2].SetActive(rarity >= 5);
		}
	}
}
