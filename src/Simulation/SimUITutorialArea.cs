/*
 * Exposes the inspector-assigned sprite whose dimensions set a tutorial highlight area's size.
 */
using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimUITutorialArea : MonoBehaviour
	{
		[SerializeField]	UISprite			_areaSprite;	// UIスプライト

		/// <summary>
		/// UIスプライト
		/// </summary>
		public UISprite areaSprite{  get { return _areaSprite; } }

	}
}
