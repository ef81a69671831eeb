/*
 * Creates and caches object pools per prefab, keeping one map for effect pools and one for fly
 * pools, each keyed by the prefab's instance ID. Pools are added as components on this factory's
 * own GameObject, so repeated requests for the same prefab return the same pool. The clear and
 * purge methods sweep the cached pools of both kinds.
 */
using UnityEngine;
using System.Collections.Generic;
using Rpg.Battle.Data;

namespace Rpg.Battle
{
	public class BattlePoolFactory : MonoBehaviour
	{
		private Dictionary<int, BattleEffectPool> effectPoolMap = new Dictionary<int, BattleEffectPool>();
		private Dictionary<int, BattleFlyPool> flyPoolMap = new Dictionary<int, BattleFlyPool>();
		
		public BattleEffectPool GetEffectPool(GameObject prefab)
		{
			BattleEffectPool pool;
			int id = prefab.GetInstanceID();
			if (!effectPoolMap.TryGetValue(id, out pool)) {
				pool = gameObject.AddComponent<BattleEffectPool>();
				pool.Prefab = prefab.transform;
				effectPoolMap[id] = pool;
			}
			return pool;
		}

		public BattleFlyPool GetFlyPool(GameObject prefab)
		{
			BattleFlyPool pool;
			int id = prefab.GetInstanceID();
			if (!flyPoolMap.TryGetValue(id, out pool)) {
				pool = gameObject.AddComponent<BattleFlyPool>();
				pool.Prefab = prefab.transform;
				flyPoolMap[id] = pool;
			}
			return pool;
		}

		public void ClearAll()
		{
			foreach (var p in effectPoolMap.Values) {
				p.Clear(null);
			}
			foreach (var p in flyPoolMap.Values) {
				p.Clear(null);
			}
		}

		public void ClearWithTag(int tag)
		{
			// Matches instances whose BattleEffectBaseNode tag shares at least one bit with tag.
			// For example, tag 0b0110 matches a node tagged 0b0010 but not one tagged 0b1000, and
			// the condition is false for instances without that component.
			System.Func<Transform, bool> condition = (inst) =>
			{
				var node = inst.GetComponent<BattleEffectBaseNode>();
				return node != null && ((node.Tag & tag) != 0);
			};
			foreach (var p in effectPoolMap.Values) {
				p.Clear(condition);
			}
			foreach (var p in flyPoolMap.Values) {
				p.Clear(condition);
			}
		}

		public void Purge()
		{
			// Keys are collected and removed after each loop because a Dictionary cannot be
			// modified while it is enumerated. Only pools left with a zero Count after their own
			// Purge are destroyed.
			List<int> list = new List<int>();
			foreach (var p in effectPoolMap) {
				p.Value.Purge();
				if (p.Value.Count == 0) {
					Destroy(p.Value);
					list.Add(p.Key);
				}
			}
			foreach (var id in list) {
				effectPoolMap.Remove(id);
			}
			list.Clear();
			foreach (var p in flyPoolMap) {
				p.Value.Purge();
				if (p.Value.Count == 0) {
					Destroy(p.Value);
					list.Add(p.Key);
				}
			}
			foreach (var id in list) {
				flyPoolMap.Remove(id);
			}
		}

		public static BattlePoolFactory Get(Transform parent)
		{
			// Reuses the factory already on parent's GameObject, adding one only if none is there.
			var go = parent.gameObject;
			var fac = go.GetComponent<BattlePoolFactory>();
			if (fac == null) {
				fac = go.AddComponent<BattlePoolFactory>();
			}
			return fac;
		}
	}
}
