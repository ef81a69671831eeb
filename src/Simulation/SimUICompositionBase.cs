/*
 * Holds the serialized animation, icon root, skip listener and two arrays of hunter models for a
 * composition display. Setup creates one gear icon under _iconRoot when given gear data and does
 * nothing for null. GetHunterModel and GetEvolveModel index their arrays by the position enum's
 * integer value.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation 
{
	public class SimUICompositionBase : MonoBehaviour
	{
		[SerializeField] private UnityEngine.Animation _animation = null;
		
		[SerializeField] private Transform _iconRoot = null;	// 枠のルート
		
		[SerializeField] private SimUIHunterModel[] 	_hunterModels = null;
			
		[SerializeField] private UIEventListener _skipEvent = null;	// スキップ用のイベント
		
		[SerializeField] private SimUIHunterModel[] _evolveModels = null;
	
			
			
		private SimUIGearIcon gearIcon_ = null;	// 枠自体
		
		
		/// <summary>
		/// アニメーションコンポーネント
		/// </summary>
		public UnityEngine.Animation baseAnimation
		{
			set{ _animation = value; }
			get{ return _animation; }
		}
		
		
		/// <summary>
		/// Gets the hunter model.
		/// </summary>
		/// <returns>The hunter model.</returns>
		/// <param name="position">Position.</param>
		public SimUIHunterModel GetHunterModel(SimDetailHunterPosition position)
		{
			// The enum value is cast to an array index, so the serialized array must have an entry
			// for every position used.
			return _hunterModels[(int)position];
		}
		
		public SimUIHunterModel GetEvolveModel(SimDetailHunterPosition position)
		{
			return _evolveModels[(int)position];
		}
		
		public UIEventListener skipEvent
		{
			get{ return _skipEvent; }
		}
		
		
		
		
		
		/// <summary>
		/// 武器合成素材のセットアップ
		/// </summary>
		public void Setup(SimJsonGearData gearData = null)
		{
			if(gearData == null)
			{
				return;
			}
			
			// Instantiates the gear icon prefab under _iconRoot and shows the given gear.
			gearIcon_ = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(_iconRoot).GetComponent<SimUIGearIcon>();
			gearIcon_.Setup(gearData, false);
		}
		
		
		
	}
}
