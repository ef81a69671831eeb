/*
 * Message board that shows its root object and hides it again, either after dispTime seconds or,
 * when dispTime is not positive, once its animation stops. Create loads the named prefab
 * immediately and instantiates it on a UI panel.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle.Widget
{
	public class SignBoard : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Animation anim;

		[SerializeField]
		private UILabel dispMessage;

		/// <summary>
		/// Seconds the board stays visible; a value of zero or less leaves hiding to the animation.
		/// </summary>
		[SerializeField]
		private float dispTime;
		float passTime;

		public bool IsShow {
			get { return root != null ? root.activeSelf : false; }
		}

		public string Message
		{
			get { return dispMessage != null ? dispMessage.text : null; }
			set { if (dispMessage != null) { dispMessage.text = value; } }
		}

		void Awake()
		{
			if (root != null)
			{
				// The board starts hidden until Show is called.
				root.SetActive(false);
			}
		}

		void Update()
		{
			if (root != null && root.activeSelf)
			{
				if (dispTime > 0)
				{
					passTime += Time.deltaTime;
					if (passTime >= dispTime)
					{
						root.SetActive(false);
					}
				}
				else if (anim != null)
				{
					// The board stays active only while the animation plays; with neither a
					// positive time nor an animation, it stays shown.
					root.SetActive(anim.isPlaying);
				}
			}
		}

		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
				if (dispTime > 0)
				{
					passTime = 0;
				}
				else if (anim != null)
				{
					// Rewinds first so that a repeated Show replays the animation from the start.
					anim.Rewind();
					anim.Play();
				}
			}
		}

		public void Dispose()
		{
			Destroy(this.gameObject);
		}

		public static SignBoard Create(string assetName, SysUIPanelId panelId = SysUIPanelId.Main, SysUIAnchorType anchorType = SysUIAnchorType.Center)
		{
			var prefabPath = string.Format("Assets/Battle Assets/Interfaces/Prefabs/{0}.prefab", assetName);
			var go = SysUIPanelManager.Instantiate2d(panelId, anchorType, SysResourceLoader.Load(prefabPath, SysResourceLoadType.Immediate).prefab);
			return go != null ? go.GetComponent<SignBoard>() : null;
		}
	}
}
