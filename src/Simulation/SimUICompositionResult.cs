/*
 * Holds references, set in the inspector, to the result display's strength and gauge roots, skip
 * and OK buttons, success label, and level-up object and animation. Each is exposed as a
 * read-write property, and the class has no logic of its own.
 */
using UnityEngine;

namespace Simulation 
{
	public class SimUICompositionResult : MonoBehaviour
	{
		/// <summary>
		/// 強化部分のルート群
		/// </summary>
		[SerializeField] private Transform _strengthRoot = null;
		
		/// <summary>
		/// ゲージ部分のルート
		/// </summary>
		[SerializeField] private Transform _gaugeRoot = null;
		
		/// <summary>
		/// スキップボタン
		/// </summary>
		[SerializeField] private SimUIButton _skipButton = null;
		
		/// <summary>
		/// OKボタン
		/// </summary>
		[SerializeField] private SimUIButton _okButton = null;
		
		[SerializeField] private UILabel _successLabel = null;
		
		/// <summary>
		/// Exposed as levelUpObject; it is shown with its animation in _levelUpAnim.
		/// </summary>
		[SerializeField] private GameObject _levelUpObjct = null;
		[SerializeField] private Animation _levelUpAnim = null;
		
		public Transform strengthRoot
		{
			set{ _strengthRoot = value; }
			get{ return _strengthRoot; }
		}
		
		public Transform gaugeRoot
		{
			set{ _gaugeRoot = value; }
			get{ return _gaugeRoot; }
		}
		
		public SimUIButton skipButton
		{
			set{ _skipButton = value; }
			get{ return _skipButton; }
		}
		
		public SimUIButton okButton
		{
			get{ return _okButton; }
			set{ _okButton = value; }
		}
		public UILabel successLabel
		{
			get{ return _successLabel; }
			set{ _successLabel = value; }
		}
		
		public GameObject levelUpObject
		{
			get{ return _levelUpObjct; }
			set{ _levelUpObjct = value; }
		}
		
		public Animation levelUpAnim
		{
			get{ return _levelUpAnim; }
			set{ _levelUpAnim = value; }
		}
		
		
	}	
}
