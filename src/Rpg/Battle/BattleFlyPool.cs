/*
 * Hands out pooled transforms as fly nodes; the component and its return-to-pool callback are
 * attached once, and PurgeTime is reset on every use.
 */
namespace Rpg.Battle
{
	using UnityEngine;

	public class BattleFlyPool : ObjectPool<Transform>
	{
		public BattleFlyNode CreateFly(float purgeTime = 1.0f)
		{
			Transform t = Get();
			GameObject go = t.gameObject;

			BattleFlyNode fly = go.GetComponent<BattleFlyNode>();
			if (fly == null) {
				fly = go.AddComponent<BattleFlyNode>();
				fly.onPurge = () => Back(t);
			}
			fly.PurgeTime = purgeTime;

			return fly;
		}
	}
}
