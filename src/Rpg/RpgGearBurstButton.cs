/*
 * Specialises the generic battle button for the gear-burst action, adding a flashing effect layer
 * and two combine layers for invoke and join. NowCombineType switches which combine layer is
 * active, animated or marked sealed, and it only touches the objects when the value actually
 * changes. Awake hides both combine layers while nowCombineType keeps its default None, so the
 * first assignment of None does nothing. The base class's updateDisplay_ calls updateDisplaySelf,
 * which hides the effect layer whenever the button is hidden or darkened.
 */
using UnityEngine;

using Rpg.Battle;


namespace Rpg
{
	public class RpgGearBurstButton : RpgIfButton
	{
		[System.Serializable]
		public class Layer
		{
			public GameObject root;
			public Animation anim;
			public UISprite sealedIcon;
		}


		[SerializeField]
		private Layer effect;
		[SerializeField]
		private Layer invokeCombine;
		[SerializeField]
		private Layer joinCombine;

		private CombineType nowCombineType;



		public enum CombineType
		{
			None,                               //!< 合体強化ボタンを非表示とする
			Invoke,                             //!< 合体強化ボタンをインボーク合体強化ボタン表示とする
			Join,                               //!< 合体強化ボタンをジョイン合体強化ボタン表示とする
			InvokeSealed,                       //!< 合体強化ボタンをインボーク合体強化封印表示とする
			JoinSealed,                         //!< 合体強化ボタンをジョイン合体強化封印ボタン表示とする
		}

		public CombineType NowCombineType
		{
			get { return this.nowCombineType; }
			set
			{
				// Repeated assignments of the same value are ignored, so an active layer's
				// animation is not restarted.
				if (this.nowCombineType != value)
				{
					switch (value)
					{
						case CombineType.None:
							this.invokeCombine.root.SetActive(false);
							this.invokeCombine.anim.Stop();
							this.invokeCombine.sealedIcon.enabled = false;
							this.joinCombine.root.SetActive(false);
							this.joinCombine.anim.Stop();
							this.joinCombine.sealedIcon.enabled = false;
							break;
						case CombineType.Invoke:
							this.joinCombine.root.SetActive(false);
							this.invokeCombine.root.SetActive(true);
							// Rewinding before Play restarts the layer animation from its first
							// frame each time the layer is switched in.
							this.invokeCombine.anim.Rewind();
							this.invokeCombine.anim.Play();
							this.invokeCombine.sealedIcon.enabled = false;
							this.joinCombine.sealedIcon.enabled = false;
							break;
						case CombineType.Join:
							this.invokeCombine.root.SetActive(false);
							this.joinCombine.root.SetActive(true);
							this.joinCombine.anim.Rewind();
							this.joinCombine.anim.Play();
							this.joinCombine.sealedIcon.enabled = false;
							this.invokeCombine.sealedIcon.enabled = false;
							break;
						// Both sealed states hide and stop both layers and enable only the
						// matching sealed icon.
						case CombineType.InvokeSealed:
							this.invokeCombine.root.SetActive(false);
							this.invokeCombine.anim.Stop();
							this.invokeCombine.sealedIcon.enabled = true;
							this.joinCombine.root.SetActive(false);
							this.joinCombine.anim.Stop();
							this.joinCombine.sealedIcon.enabled = false;
							break;
						case CombineType.JoinSealed:
							this.invokeCombine.root.SetActive(false);
							this.invokeCombine.anim.Stop();
							this.invokeCombine.sealedIcon.enabled = false;
							this.joinCombine.root.SetActive(false);
							this.joinCombine.anim.Stop();
							this.joinCombine.sealedIcon.enabled = true;
							break;
					}

					this.nowCombineType = value;
				}
			}
		}



		private void Awake()
		{
			this.invokeCombine.root.SetActive(false);
			this.invokeCombine.sealedIcon.enabled = false;
			this.joinCombine.root.SetActive(false);
			this.joinCombine.sealedIcon.enabled = false;

			// The effect flash is started once here, and visibility is handled afterwards by
			// updateDisplaySelf.
			this.effect.anim.Play("2d_button_skill_ef_flash");
		}

		protected override void updateDisplaySelf(bool isDark)
		{
			// Matches the base class's own effect rule: the effect shows only while the button is
			// displayed and not darkened.
			bool isVisible = this.isDisplay && !isDark;

			this.effect.root.SetActive(isVisible);
		}
	}

}
