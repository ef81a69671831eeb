/*
 * Base for pooled battle effects. Awake caches the required ScalableParticle and every child
 * Animation and Renderer, and IsPlaying reports whether any of them still runs. Purge fires
 * onPurge and then cascades down ChainNode. Bundle links an array into such a chain, so that
 * purging its head purges all of it.
 */
using System;
using UnityEngine;

namespace Rpg.Battle {
	[RequireComponent(typeof(ScalableParticle))]
	public class BattleEffectBaseNode : MonoBehaviour {

		public Action onPurge;	

		public ScalableParticle Controller { get; private set; }
		public Animation[] Animations { get; private set; }
		public Renderer[] Renderers { get; private set; }

		public Transform CachedTrans {
			get { return this.Controller.CachedTrans; }
		}
		public int Tag { get; set; }
		public int SerialId { get; set; }
		public float PurgeTime { get; set; }

		public BattleEffectBaseNode ChainNode { get; set; }

		/// <summary>
		/// Animations are cached at Awake, so child animations added later are not checked.
		/// </summary>
		public bool IsPlaying {
			get {
				// パーティクルチェック
				if (this.Controller != null && this.Controller.IsPlaying) return true;
				// アニメーションチェック
				foreach (var anime in this.Animations) {
					if (anime.isPlaying) return true;
				}
				return false;
			}
		}
	
		protected virtual void Awake() {
			this.Controller = GetComponent<ScalableParticle>();
			this.Animations = GetComponentsInChildren<Animation>();
			this.Renderers = GetComponentsInChildren<Renderer>();
		}

		public void SetAnimationSpeed(float speed) {
			foreach (var anime in this.Animations) {
				if (anime.clip != null) {
					var state = anime[anime.clip.name];
					if (state != null) {
						state.speed = speed;
					}
				}
			}
		}

		public void Purge() {
			if (this.onPurge != null) {
				this.onPurge();
			}
			if (this.ChainNode != null) {
				this.ChainNode.Purge();
				// The link is dropped after the cascade, so a second Purge on this node does not
				// purge the chain again.
				this.ChainNode = null;
			}
		}

	}
	public static class BattleEffectNodeExtensions {
		/// <summary>
		/// Links the nodes in reverse: for [a, b, c] it chains c to b to a and returns c, with each
		/// node's PurgeTime set to zero. A null or empty array returns null.
		/// </summary>
		public static BattleEffectBaseNode Bundle(this BattleEffectBaseNode[] nodes) {
			BattleEffectBaseNode head = null;
			if (nodes != null) {
				foreach (var node in nodes) {
					node.PurgeTime = 0f;
					node.ChainNode = head;
					head = node;
				}
			}
			return head;
		}
	}
}
