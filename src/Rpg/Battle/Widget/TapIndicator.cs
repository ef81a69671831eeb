/*
 * Full-panel tap catcher: Start sizes the box collider to its panel and sets IsTapped when the
 * root is clicked. IsTapped stays true until a caller clears it.
 */
using UnityEngine;

namespace Rpg.Battle.Widget
{
	public class TapIndicator : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private BoxCollider colli;

		UIEventListener listener;

		public bool IsShow {
			get { return root.activeSelf; }
			set { root.SetActive(value); }
		}

		public bool IsTapped { get; set; }

		void Start()
		{
			var panel = UIPanel.Find(transform);
			colli.size = new Vector3(panel.width, panel.height, 0);

			// クリック時のコールバックを設定.
			UIEventListener.Get(root).onClick += delegate {
				IsTapped = true;
			};
		}
	}
}
