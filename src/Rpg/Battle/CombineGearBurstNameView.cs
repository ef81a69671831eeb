/*
 * Shows a gear burst name cut-in. StartCutin writes the name into every label and restarts a
 * coroutine that shows the root, plays the name animation and hides the root once the animation
 * stops. IsPlaying lets callers wait on the animation.
 */
using System.Collections;
using System.Collections.Generic;
using DRAROTEC;
using UnityEngine;

namespace Rpg.Battle
{
	// ================================================================
	/**
	 * 合体武装名表示.
	 */
	public class CombineGearBurstNameView : MonoBehaviour
	{
		// ================================================================
		/**
		 * プロパティ.
		 */
		public bool IsPlaying { get { return anim.isPlaying; } }

		// ================================================================
		/**
		 * Start.
		 * Called by Unity3D.
		 */
		void Start()
		{
			// Kept hidden until a cut-in is requested.
			root.SetActive(false);
		}

		// ================================================================
		/**
		 * カットインを再生.
		 */
		public void StartCutin(string gbName)
		{
			for (int i = 0; i < names.Length; ++i)
			{
				names[i].text = gbName;
			}
			
			// Stopping by name first means a second call mid-play restarts the cut-in instead of
			// running two at once.
			StopCoroutine("PlayCutin");
			StartCoroutine("PlayCutin");
		}

		/**
		 * カットイン.
		 */
		private IEnumerator PlayCutin()
		{
			root.SetActive(true);
			anim.Play("GearBurst_name_only");
			// Polls once per frame until the clip stops.
			while (anim.isPlaying)
			{
				yield return null;
			}
			root.SetActive(false);
		}

		[SerializeField]
		private Animation anim;
		
		[SerializeField]
		private GameObject root;
		
		[SerializeField]
		private UILabel[] names;
	}
}
