/*
 * Moves an effect node along an arc from a start position to a target position, in phases stepped
 * by Update. After an optional BindTime wait, during which LateUpdate keeps the node pinned to its
 * source, it flies for PurgeTime seconds. It then calls onFinished, purges, and stays idle until
 * it is re-enabled.
 */
namespace Rpg.Battle
{
	using System;
	using UnityEngine;

	public class BattleFlyNode : BattleEffectBaseNode
	{
		public Func<float,float> interpFunc;
		public Action onFinished;
		public Action<BattleFlyNode,float> onFlying;

		Vector3 startPos;
		Vector3 targetPos;
		int phase;
		float purgeRecp = 1.0f;


		public Vector3 StartPos { get { return startPos; } }
		public Vector3 TargetPos { get { return targetPos; } }
		public Transform Parent { get; set; }
		public Vector3 Offset { get; set; }
		public bool IsWorldSpace { get; set; }
		public Transform Target { get; set; }
		public Vector3 TargetOffset { get; set; }
		public bool IsTargetWorldSpace { get; set; }
		public Vector3 Rotation { get; set; }
		public float Tangent { get; set; }
		public float BindTime { get; set; }
		public bool IsReverse { get; set; }
		public bool Tracing { get; set; }


		void OnEnable()
		{
			// Reset so a reused node starts its sequence again.
			phase = 0;
		}

		void OnDisable()
		{
			// Callbacks are dropped so a recycled node cannot fire a previous user's handlers.
			onFlying = null;
			onFinished = null;
		}

		void Update()
		{
			switch (phase) {
			case 0:
				// PurgeTime is captured before phase 2 counts it down. Progress is c = 1 -
				// remaining/total, so 0.75 s left of 1 s gives 0.25.
				purgeRecp = (PurgeTime >= float.Epsilon) ? 1.0f / PurgeTime : 0.0f;
				if (BindTime <= 0.0f) {
					phase = 2;
					goto case 2;
				}
				phase = 1;
				goto case 1;
			case 1:
				BindTime -= Time.deltaTime;
				if (BindTime <= 0.0f) {
					phase = 2;
				}
				break;
			case 2:
				PurgeTime -= Time.deltaTime;
				if (PurgeTime > 0.0f) {
					float c = Mathf.Clamp(1.0f - PurgeTime * purgeRecp, 0.0f, 1.0f);
					if (IsReverse) {
						// Reverse flies from target back to start, and the easing function
						// receives the flipped value.
						c = 1.0f - c;
					}
					if (interpFunc != null) {
						c = interpFunc(c);
					}
					// Parabolic lift peaking at c=0.5 with Tangent/4, so Tangent 2 lifts the node
					// by 0.5.
					float p = Tangent * c * (1.0f - c);
					Vector3 pos = Vector3.Lerp(startPos, targetPos, c) + Vector3.up * p;

					Facing(pos);
					CachedTrans.position = pos;

					if (onFlying != null) {
						onFlying(this, c);
					}
				} else {
					Facing(targetPos);
					CachedTrans.position = (IsReverse) ? startPos : targetPos;
					phase = 3;
				}
				break;
			case 3:
				if (onFinished != null) {
					onFinished();
				}
				
				Purge();
				phase = 4;
				break;
			}
		}

		void LateUpdate()
		{
			// While bound, the source end is refreshed after animation, so a moving start (or
			// target, when reversed) is followed.
			if (phase == 1) {
				if (IsReverse) {
					UpdateTargetPos(true);
				} else {
					UpdateStartPos(true);
				}
			}
		}

		public void UpdateStartPos(bool adjust)
		{
			CalcPosition(Parent, Offset, IsWorldSpace, adjust, out startPos);
		}

		public void UpdateTargetPos(bool adjust)
		{
			CalcPosition(Target, TargetOffset, IsTargetWorldSpace, adjust, out targetPos);
		}

		void CalcPosition(Transform trans, Vector3 offset, bool isWorldSpace, bool adjust, out Vector3 pos)
		{
			// The offset is added in world space, or else read in trans's local space. adjust also
			// snaps the node to that point and rotates it.
			pos = isWorldSpace ? (trans.position + offset) : trans.TransformPoint(offset);
			if (adjust) {
				CachedTrans.position = pos;
				Quaternion rot = Quaternion.Euler(Rotation);
				CachedTrans.rotation = isWorldSpace ? rot : trans.rotation * rot;
			}
		}

		void Facing(Vector3 target)
		{
			if (Tracing) {
				CachedTrans.LookAt(target);
			}
		}
	}
}
