/*
 * Holds one animation, two serialized frame adjustments and ten slots, each made of an icon root
 * and a GameObject. Setup(num, gearData) fills slot num. A null gearData deactivates that slot's
 * GameObject. Any other value creates a SimUIGearIcon under the slot's root.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation 
{
	public class SimUICompositionAdd : MonoBehaviour
	{
		[SerializeField] private UnityEngine.Animation _animation = null;
		
		[SerializeField] private float _addAdjustFrame = 0;
		
		[SerializeField] private float _baseAdjustFrame = 0;
		
		/// <summary>
		/// One created icon per slot, indexed like _iconRoot and _goIcon; num must be between 0 and
		/// 9.
		/// </summary>
		private SimUIGearIcon[] gearIcon_ = new SimUIGearIcon[10];
		
		/// <summary>
		/// アアニメーションコンポーネント
		/// </summary>
		public UnityEngine.Animation addAnimation
		{
			set{ _animation = value; }
			get{ return _animation; }
		}
		
		
		/// <summary>
		/// 装備優性調整フレーム
		/// </summary>
		public float addAdjustFrame
		{
			get{ return _addAdjustFrame; }
		}
		
		/// <summary>
		/// 武器優性調整フレーム
		/// </summary>
		public float baseAdjustFrame
		{
			get{ return _baseAdjustFrame; }
		}
		
		[SerializeField] private Transform[] _iconRoot = new Transform[10];	// アイコン
		
		[SerializeField] private GameObject[] _goIcon = new GameObject[10];	// 空枠アイコン
		
		/// <summary>
		/// 武器合成素材のセットアップ
		/// </summary>
		/// <param name="num">Number.</param>
		public void Setup(int num, SimJsonGearData gearData = null)
		{
			if(gearData == null)
			{
				_goIcon[num].SetActive(false);
				return;
			}
			
			// Loads the gear icon prefab and instantiates it as a child of this slot's root, then
			// sets it up with the gear.
			gearIcon_[num] = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(_iconRoot[num]).GetComponent<SimUIGearIcon>();
			gearIcon_[num].Setup(gearData, false);
		}
		
		
		
	}
}
