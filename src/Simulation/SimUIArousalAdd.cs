/*
 * Sets up one material slot for the gear's current awake level. When the recipe has no entry for
 * the index, the slot's icon, animation and add root are hidden. Otherwise they are shown and a
 * soul icon for the recipe item is instantiated, a new one on every such call.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{	
	/// <summary>
	/// 神化強化する素材の選択画面()
	/// </summary>
	public class SimUIArousalAdd : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.Animation _animation;
		public UnityEngine.Animation addAnimation {
			get {
				return _animation;
			}
			set {
				_animation = value;
			}
		}
		
		private SimUISoulIcon[] soulIcon_ = new SimUISoulIcon[6];
		
		[SerializeField]
		private Transform[] _iconRoot = new Transform[6];

		[SerializeField]
		private GameObject[] _goIcon = new GameObject[6];

		[SerializeField]
		private GameObject[] _addRoot;

		[SerializeField]
		private UnityEngine.Animation[] _iconAnimation;
		
		public void Setup(int num, SimJsonGearData gearData) 
		{
			SimJsonGearBaseData baseData = SimBaseDataUtil.GetBaseData( gearData);

			var count = gearData.awakeCount;
			// Slots beyond the recipe length are hidden: with a three-item recipe, indices 3 to 5
			// are hidden.
			if (baseData.awake[count].recipe.Length <= num) {
				_goIcon[num].gameObject.SetActive(false);
				_iconAnimation[num].gameObject.SetActive(false);
				_addRoot[num].SetActive(false);
				return;
			}else{
				_goIcon[num].gameObject.SetActive(true);
				_iconAnimation[num].gameObject.SetActive(true);
				_addRoot[num].SetActive(true);
				soulIcon_[num] = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab").InstantiateAsChild(_iconRoot[num]).GetComponent<SimUISoulIcon>();
				soulIcon_[num].Setup(baseData.awake[count].recipe[num].itemId);
			}

		}
	}
}
