/*
 * A pooled effect that counts down PurgeTime, fades its renderers' _Color alpha over FadeTime and
 * then purges. Meanwhile LateUpdate keeps it on TargetNode with an offset in world or camera axes.
 * OnEnable restores the colours captured at Awake and resets timing and offsets, so a reused node
 * starts clean. Values assigned after OnEnable hold until the first Update reads them.
 */
using UnityEngine;

namespace Rpg.Battle {
	public class BattleEffectNode : BattleEffectBaseNode {
		public enum OffsetUsage {
			World,
			WorldStrict,
			Camera,
		}

		/// <summary>
		/// Phases: 0 start, 1 waiting, 2 fading, 3 purge, 4 idle. FadeOut can jump to 2 from any
		/// phase except 2 and 3.
		/// </summary>
		private int phase = 0;
		private Color[] orgColors = null;

		public Transform TargetNode { get; set; }
		public Vector3 OffsetPosition { get; set; }
		public Vector3 OffsetRotation { get; set; }
		public OffsetUsage NowOffsetUsage { get; set; }
		public float FadeTime { get; set; }
		public bool AutoPurge { get; set; }
		public bool IsOnlyOnce { get; set; }

		protected override void Awake() {
			base.Awake();
			this.orgColors = new Color[this.Renderers.Length];
			for (var indx = 0; indx < this.orgColors.Length; indx++) {
				var mat = this.Renderers[indx].material;
				if (mat.HasProperty("_Color")) {
					this.orgColors[indx] = mat.color;
				}
			}
		}

		private void OnEnable() {
			for (var indx = 0; indx < this.orgColors.Length; indx++) {
				var mat = this.Renderers[indx].material;
				if (mat.HasProperty("_Color")) {
					mat.color = this.orgColors[indx];
				}
			}
			this.phase = 0;
			this.PurgeTime = 0f;
			this.FadeTime = 0f;
			this.AutoPurge = true;
			this.OffsetPosition = Vector3.zero;
			this.OffsetRotation = Vector3.zero;
			this.IsOnlyOnce = false;
		}

		private void OnDisable() {
			this.TargetNode = null;
		}

		private void Update() {
			switch (this.phase) {
			case 0:
				// With AutoPurge off the node goes straight to idle and stays alive until Purge or
				// FadeOut is called.
				this.phase = this.AutoPurge ? 1 : 4;
				break;

			case 1:
				this.PurgeTime -= Time.deltaTime;
				if (this.PurgeTime <= 0f) {
					// From here on PurgeTime is reused as the fade countdown.
					this.PurgeTime = this.FadeTime;
					this.phase = 2;
				}
				break;

			case 2:
				if (this.PurgeTime > 0f) {
					this.PurgeTime -= Time.deltaTime;
					// Alpha scales with the time left. With FadeTime 0.5 and 0.25 left, rate is
					// 0.5, and each colour keeps its RGB at half its original alpha. A FadeTime of
					// 0 leaves PurgeTime at 0, so the else branch skips both the fade and this
					// division.
					var rate = Mathf.Max(0f, this.PurgeTime / this.FadeTime);
					Color fadeColor = new Color(1f, 1f, 1f, rate);
					for (var indx = 0; indx < this.orgColors.Length; indx++) {
						var mat = this.Renderers[indx].material;
						var dbgColor = this.orgColors[indx];
						Color newColor = dbgColor * fadeColor;
						if (mat.HasProperty("_Color")) mat.color = newColor;
					}
					if (this.PurgeTime <= 0f) {
						this.phase = 3;
					}
				}
				else {
					this.phase = 3;
				}
				break;

			case 3:
				if (this.AutoPurge) {
					Purge();
				}
				this.phase = 4;
				break;
			}

		}
		private void LateUpdate() {
			this.TrackTarget();
		}

		public void TrackTarget() {
			// Nothing moves without both a target and a main camera, even in the world modes.
			if (this.TargetNode != null && Camera.main != null) {
				var camTrans = Camera.main.transform;

				switch (this.NowOffsetUsage) {
				case OffsetUsage.World:
					this.CachedTrans.position = this.TargetNode.position + this.OffsetPosition;
					this.CachedTrans.eulerAngles = this.OffsetRotation;
					break;

				case OffsetUsage.WorldStrict:
					this.CachedTrans.position = this.TargetNode.position + this.OffsetPosition;
					this.CachedTrans.eulerAngles = this.TargetNode.eulerAngles + this.OffsetRotation;
					break;

				// Offset axes follow the camera: x along its right, y along its up, z along its
				// forward. An offset of (0, 1, 0) therefore sits one unit above the target as seen
				// on screen.
				case OffsetUsage.Camera:
					this.CachedTrans.position = TargetNode.position +
						this.OffsetPosition.x * camTrans.right +
						this.OffsetPosition.y * camTrans.up +
						this.OffsetPosition.z * camTrans.forward;
					this.CachedTrans.eulerAngles = this.OffsetRotation;
					break;
				}
				// Places the effect once and then stops following.
				if (this.IsOnlyOnce) {
					this.TargetNode = null;
				}
			}
		}

		/// <summary>
		/// TargetNode からの配置オフセットを追加します。
		/// </summary>
		/// <param name="pxofst">＋側が右になる</param>
		/// <param name="pyofst">＋側が上になる</param>
		/// <param name="pzofst">＋側が奥になる</param>
		public void AddOffset(float pxofst, float pyofst, float pzofst, float rxofst = 0f) {
			OffsetPosition = new Vector3(this.OffsetPosition.x + pxofst, this.OffsetPosition.y + pyofst, this.OffsetPosition.z + pzofst);
			// Only the X rotation takes an offset; the Y and Z rotation stay as they are.
			OffsetRotation = new Vector3(this.OffsetRotation.x + rxofst, this.OffsetRotation.y, this.OffsetRotation.z);
		}
		public void AddRandomOffset(float pxrange, float pyrange, float pzrange, float rxrange) {
			// Each component falls between minus and plus its range, since 1 − 2·value spans −1 to
			// 1.
			this.AddOffset(
				(1f - UnityEngine.Random.value * 2f) * pxrange,
				(1f - UnityEngine.Random.value * 2f) * pyrange,
				(1f - UnityEngine.Random.value * 2f) * pzrange,
				(1f - UnityEngine.Random.value * 2f) * rxrange);
		}

		public void FadeOut() {
			if (this.phase != 2 && this.phase != 3) {
				// Sets AutoPurge so that phase 3 purges after the fade, even on a node that
				// started with it off.
				this.AutoPurge = true;
				this.PurgeTime = this.FadeTime;
				this.phase = 2;
			}
		}
	}

}
