/*
 * Spawns floating damage, miss and invalid markers at slot positions, drawing each view from one
 * of four object pools that Awake adds to this GameObject. Each Show method takes a view from its
 * pool and attaches a callback that puts it back into that same pool through onFinished. It then
 * picks a randomly jittered position around the slot and a scale, and hands these to the view.
 * Regular hits scale by combo count, special hits and misses by the caller's factor alone, and
 * gear burst entries by gearBurstScale.
 */
using UnityEngine;
using System;

namespace Rpg.Battle {
	public class BattleDamageEffect : MonoBehaviour {

		[SerializeField]
		private Vector2[] damagePosList;
		[SerializeField]
		private Vector2[] gbDamagePosList;
		[SerializeField]
		private float[] damageComboScale;
		[SerializeField]
		private MonsterDamageView monsterDamagePrefab;
		[SerializeField]
		private MonsterDamageView monsterSpDamagePrefab;
		[SerializeField]
		private MonsterMissView monsterMissPrefab;
		[SerializeField]
		private GearBurstDamageView gearBurstDamagePrefab;

		private MonsterDamagePool monsterDamagePool;
		private MonsterDamagePool monsterSpDamagePool;
		private MonsterMissPool monsterMissPool;
		private GearBurstDamagePool gearBurstDamagePool;

		[SerializeField]
		private float gearBurstScale = 2.54f;

		public class MonsterDamagePool : ObjectPool<MonsterDamageView> {
		}
		public class MonsterMissPool : ObjectPool<MonsterMissView> {
		}
		public class GearBurstDamagePool : ObjectPool<GearBurstDamageView> {
		}

		/// <summary>
		/// The pools are created here so they exist before any Show call. Regular and special hits
		/// share the MonsterDamagePool type but get separate components and prefabs, and IsAutoHide
		/// is turned off on each.
		/// </summary>
		private void Awake() {
			var g = gameObject;

			monsterDamagePool = g.AddComponent<MonsterDamagePool>();
			monsterDamagePool.Prefab = monsterDamagePrefab;
			monsterDamagePool.IsAutoHide = false;

			monsterSpDamagePool = g.AddComponent<MonsterDamagePool>();
			monsterSpDamagePool.Prefab = monsterSpDamagePrefab;
			monsterSpDamagePool.IsAutoHide = false;

			monsterMissPool = g.AddComponent<MonsterMissPool>();
			monsterMissPool.Prefab = monsterMissPrefab;
			monsterMissPool.IsAutoHide = false;

			gearBurstDamagePool = g.AddComponent<GearBurstDamagePool>();
			gearBurstDamagePool.Prefab = gearBurstDamagePrefab;
			gearBurstDamagePool.IsAutoHide = false;
		}

		public void ShowDamage( int posId, int damage, Color color, string message, int count, float enlarge=1f ){
			// When Get gives null, the hit is dropped without showing anything.
			var item = monsterDamagePool.Get();
			if ( item != null ) {
				// The null-coalescing assignment sets the return callback only on a view's first
				// use, so a reused view keeps its original callback, which captured that same
				// view.
				item.onFinished = item.onFinished ?? ( () => {
					monsterDamagePool.Back( item );
				});

				// Position is the slot point plus up to 25 either way on each axis. For scale,
				// count is clamped to 1 through the array length and used as a 1-based index, so a
				// count of 0 or 1 takes entry 0 and a count past the end takes the last entry; the
				// result is then multiplied by enlarge.
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -25f, 25f ),
				      y = damagePosList[posId].y + UnityEngine.Random.Range( -25f, 25f ),
				      s = damageComboScale[Mathf.Clamp(count,1,damageComboScale.Length)-1]*enlarge;
				
				item.ShowDamage( damage, x, y, s, color, message );
			}
		}

		public void ShowSpDamage( int posId, int damage, Color color, string message, float enlarge = 1f ){
			var item = monsterSpDamagePool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					monsterSpDamagePool.Back( item );
				});
				
				// Special hits scatter up to 50 each way, twice the regular spread, and ignore
				// combo scaling.
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -50f, 50f ),
				y = damagePosList[posId].y + UnityEngine.Random.Range( -50f, 50f ),
				s = enlarge;
				
				item.ShowDamage( damage, x, y, s, color, message );
			}
		}

		public void ShowMiss( int posId, Color color, float enlarge=1f ){
			var item = monsterMissPool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					monsterMissPool.Back( item );
				});
				
				// Misses use the regular 25 spread, but their scale is enlarge alone.
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -25f, 25f ),
					  y = damagePosList[posId].y + UnityEngine.Random.Range( -25f, 25f ),
					  s = enlarge;
				
				item.ShowMiss( x, y, s, color );
			}
		}

		public void ShowGearBurstDamage( int posId, int damage, Color color, float enlarge=1f ){
			var item = gearBurstDamagePool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					gearBurstDamagePool.Back( item );
				});
				
				// Gear burst damage is scaled by gearBurstScale times enlarge and shown with an
				// empty message.
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -50f, 50f ),
					  y = damagePosList[posId].y + UnityEngine.Random.Range( -50f, 50f ),
					  s = gearBurstScale*enlarge;
				
				item.ShowDamage( damage, x, y, s, color, String.Empty );
			}
		}

		public void ShowGearBurstMiss( int posId, Color color, float enlarge=1f ){
			// This shares the gear burst pool with the damage method, so burst numbers and misses
			// come from the same set of instances.
			var item = gearBurstDamagePool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					gearBurstDamagePool.Back( item );
				});
				
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -50f, 50f ),
					  y = damagePosList[posId].y + UnityEngine.Random.Range( -50f, 50f ),
					  s = gearBurstScale*enlarge;
				
				item.ShowMiss( x, y, s, color );
			}
		}

		public void ShowGearBurstMissHit( int posId, Color color, float enlarge=1f ){
			var item = gearBurstDamagePool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					gearBurstDamagePool.Back( item );
				});
				
				// Positions here come from gbDamagePosList rather than damagePosList, so posId
				// must be in range for that array.
				float x = gbDamagePosList[posId].x + UnityEngine.Random.Range( -50f, 50f ),
					  y = gbDamagePosList[posId].y + UnityEngine.Random.Range( -50f, 50f ),
					  s = gearBurstScale*enlarge;
				
				item.ShowMiss( x, y, s, color );
			}
		}

		public void ShowGearBurstInvalid( int posId, Color color, float enlarge=1f ){
			// Uses the same pool, spread and scale as gear burst damage, but the view shows its
			// invalid state instead of a number.
			var item = gearBurstDamagePool.Get();
			if ( item != null ) {
				item.onFinished = item.onFinished ?? ( () => {
					gearBurstDamagePool.Back( item );
				});
				
				float x = damagePosList[posId].x + UnityEngine.Random.Range( -50f, 50f ),
					  y = damagePosList[posId].y + UnityEngine.Random.Range( -50f, 50f ),
					  s = gearBurstScale*enlarge;
				
				item.ShowInvalid( x, y, s, color );
			}
		}

	}
}
