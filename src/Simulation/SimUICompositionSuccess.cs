/*
 * Exposes one serialized Animation through the read-write successAnimation property; it has no
 * other logic.
 */
using UnityEngine;

namespace Simulation 
{
	public class SimUICompositionSuccess : MonoBehaviour
	{
		/// <summary>
		/// 成功失敗テキストのアニメ
		/// </summary>
		[SerializeField] private UnityEngine.Animation _animation = null;
		
		
		public UnityEngine.Animation successAnimation
		{
			get{ return _animation; }
			set{ _animation = value; }
		}
		
	}
}
