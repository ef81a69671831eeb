/*
 * Hands out pooled Transforms as BattleEffectNodes, adding the component on first use with an
 * onPurge hook that returns the object to this pool.
 */
using UnityEngine;

namespace Rpg.Battle {
	public class BattleEffectPool : ObjectPool<Transform> {
		public BattleEffectNode CreateEffect(float purgeTime = 1f, float fadeTime = 0f) {
			var effect = this.Get();
			var go = effect.gameObject;
			var node = go.GetComponent<BattleEffectNode>();
			if (node == null) {
				node = go.AddComponent<BattleEffectNode>();
				node.onPurge = () => {
					this.Back(effect);
				};
			}
			node.PurgeTime = purgeTime;
			node.FadeTime = fadeTime;

			return node;
		}
	}
}
