/*
 * Runs a battler's activity and state as two independent method slots, and animates and tints its
 * model through a view component. Setting a slot looks up a named method through GetMethod, runs
 * the previous slot's cleanup, calls the new entry handler with the battle master and battler
 * prepended to the arguments, and keeps any cleanup it returns. Exec calls the slot's main method,
 * if it has one, with the current battle master. BattlerView plays named clips, fires frame-timed
 * events, runs motion-change callbacks on every clip change, and applies root-motion jitter, flash
 * and material swaps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
	public abstract class Battler : TinyBehaviour
	{
		/// <summary>
		/// Holds one slot's resolved method, the argument array built when it was set, and the
		/// cleanup to run before the next method replaces it.
		/// </summary>
		protected struct NodeInfo
		{
			public object[] args;
			public TinyMethod method;
			public Action cleanup;
		}

		protected NodeInfo activity;
		protected NodeInfo state;

		public Battler(int id)
		{
			Id = id;
		}

		public string NowActivity { get { return activity.method.name; } }

		public string NowState { get { return state.method.name; } }

		public int Id { get; private set; }

		public T Cast<T>() where T : Battler
		{
			// If T is wrong, the assert fails, and past it the cast throws InvalidCastException.
			SysDebug.Assert(this is T);
			return (T)this;
		}

		public abstract void IssueAction(BattleMaster battleMaster, bool isForce = false);

		public abstract void Update(BattleMaster battleMaster);

		public abstract void PrepareBattle(BattleMaster battleMaster);

		public abstract void StartBattle(BattleMaster battleMaster);

		public virtual void SetActivity(BattleMaster battleMaster, string activityName, params object[] args)
		{
			// The method search starts at the last component index; the Super variants start
			// instead at the component whose target is start.
			SetNode(battleMaster, activityName, components.Count - 1, args, ref activity);
		}

		public virtual void SetActivitySuper(BattleMaster battleMaster, string activityName, object start, params object[] args)
		{
			// FindIndex gives -1 when no component's target is start, and that index is passed on
			// unchanged.
			int n = components.FindIndex(p => p.target == start);
			SetNode(battleMaster, activityName, n, args, ref activity);
		}

		public virtual void ExecActivity(BattleMaster battleMaster)
		{
			ExecNode(battleMaster, ref activity);
		}

		public virtual void SetState(IBattleInfo battleMaster, string stateName, params object[] args)
		{
			// battleMaster must really be a BattleMaster; any other IBattleInfo makes this cast
			// throw.
			SetNode((BattleMaster)battleMaster, stateName, components.Count - 1, args, ref state);
		}

		public virtual void SetStateSuper(BattleMaster battleMaster, string stateName, object start, params object[] args)
		{
			int n = components.FindIndex(p => p.target == start);
			SetNode(battleMaster, stateName, n, args, ref state);
		}

		public virtual void ExecState(BattleMaster battleMaster)
		{
			ExecNode(battleMaster, ref state);
		}

		protected void SetNode(BattleMaster battleMaster, string stateName, int start, object[] args, ref NodeInfo nodeInfo)
		{
			// If GetMethod returns false, the slot keeps its previous method, arguments and
			// cleanup.
			if (GetMethod(stateName, "Enter", start, ref nodeInfo.method)) {
				// The previous method's cleanup runs before the new one is entered, and it is
				// cleared so it runs only once.
				if (nodeInfo.cleanup != null) {
					nodeInfo.cleanup();
					nodeInfo.cleanup = null;
				}
				var pre = new object[] { battleMaster, this };
				// Arguments become battleMaster, this, then the caller's args; for example,
				// SetActivity(bm, name, 3) stores {bm, this, 3}.
				nodeInfo.args = pre.Concat(args).ToArray();
				if (nodeInfo.method.option != null) {
					// A non-null option is invoked as the entry call, and an Action it returns
					// becomes the slot's cleanup.
					Action cleanup = nodeInfo.method.option.Invoke(nodeInfo.method.target, nodeInfo.args) as Action;
					if (cleanup != null) {
						// The cleanup was cleared above, so it can only be set here if the entry
						// call itself set a node on this same slot. In that case the newer cleanup
						// is kept and the returned one runs at once.
						if (nodeInfo.cleanup == null) {
							nodeInfo.cleanup = cleanup;
						} else {
							cleanup();
						}
					}
				}
			}
		}

		protected void ExecNode(BattleMaster battleMaster, ref NodeInfo nodeInfo)
		{
			if (nodeInfo.method.main != null) {
				// Index 0 is refreshed on each call because the array is built at set time and
				// still holds the master passed then.
				nodeInfo.args[0] = battleMaster;
				nodeInfo.method.main.Invoke(nodeInfo.method.target, nodeInfo.args);
			}
		}

		protected void AddPurgeEffectOnChangeMotion(BattlerView view, BattleEffectNode[] nodes)
		{
			if (nodes != null && nodes.Length > 0) {
				// When the view next changes motion, only nodes whose SerialId is at most the
				// newest node's id at registration are faded, and only if they are still active.
				int id = nodes[nodes.Length - 1].SerialId;
				view.AddMotionChangeEvent(() =>
					{
						foreach (var node in nodes) {
							if (node != null && node.gameObject != null && node.gameObject.activeSelf) {
								if (node.SerialId <= id) {
									node.FadeOut();
								}
							}
						}
					});
			}
		}
	}

	[RequireComponent(typeof(Animation))]
	public class BattlerView : MonoBehaviour
	{
		public enum EffectNodeId
		{
			EffectNode01,
			EffectNode02,
			EffectNode03,
			EffectNode04,
			EffectNode05,
			EffectNode06,
			EffectNode07,
			EffectNode08,
		}

		public enum RootMotionType
		{
			None,
			Random,
			Elastic,
		}

		protected const float gaugeSpan = 6.0f;

		/// <summary>
		/// The clip speed is baseSpeed times animSpeed, or 0 while paused; BaseSpeed, NowSpeed,
		/// Pause and Resume all keep this rule.
		/// </summary>
		private float baseSpeed = 1.0f;
		private float animSpeed = 1.0f;
		private bool isPaused;
		
		private float rootMotionTime;
		private Vector3 basePosition;
		private RootMotionType rootMotionType = RootMotionType.None;

		[SerializeField] protected Transform gaugeHolder;
		protected Animation anim;
		protected GameObject lockEffect;
		/// <summary>
		/// Frame-timed callbacks, each fired once when the current clip reaches its frame, and
		/// callbacks that run on the next clip change.
		/// </summary>
		private List<Tuple<float, Action>> motionEventList = new List<Tuple<float, Action>>(10);
		private List<Action> motionChangeEventList = new List<Action>(10);

		protected Tuple<Renderer, Material>[] renderers;
		private Color baseColor = Color.black;

		protected Tuple<Renderer, Material>[] faceRenderers;
		private Color flashColor = Color.white;

		private Material matPetrify;
		private Material matPetrifyFace;

		protected Transform[] effectNodes;

		public Transform CachedTrans{ get; protected set; }

		public Transform CachedOfst{ get; protected set; }

		public Transform ParentTrans{ get; protected set; }

		public Transform EffectRoot{ get; protected set; }

		public AnimationState CurrentState{ get; protected set; }

		public Vector3 RecpScale
		{
			get {
				var scale = CachedTrans.localScale;
				return new Vector3(1.0f / scale.x, 1.0f / scale.y, 1.0f / scale.z);
			}
		}

		public int NowFrame
		{
			get {
				if (CurrentState == null)
					return 0;
				// Truncated to whole frames: 0.5 s into a 30 fps clip gives frame 15.
				return (int)(CurrentState.time * CurrentState.clip.frameRate);
			}
		}

		public int TotalFrame
		{
			get {
				if (CurrentState == null)
					return 0;
				return (int)(CurrentState.length * CurrentState.clip.frameRate);
			}
		}

		public string Prefix { get; set; }

		public bool InRootMotion
		{
			get { return rootMotionType != RootMotionType.None; }
		}

		public bool IsAnimating
		{
			get { return CurrentState != null && CurrentState.enabled && CurrentState.time < CurrentState.length; }
		}

		public float BaseSpeed
		{
			get { return baseSpeed; }
			set
			{
				baseSpeed = value;
				if (CurrentState != null) {
					CurrentState.speed = isPaused ? 0.0f : baseSpeed * animSpeed;
				}
			}
		}

		public float NowSpeed
		{
			get { return animSpeed; }
			set
			{
				animSpeed = value;
				if (CurrentState != null) {
					CurrentState.speed = isPaused ? 0.0f : baseSpeed * animSpeed;
				}
			}
		}

		public bool IsPaused
		{
			get { return isPaused; }
		}

		protected virtual void Awake()
		{
			this.anim = this.GetComponent<Animation>();
			// AlwaysAnimate keeps clips advancing even off screen, and nothing plays until
			// ChangeMotion is called.
			this.anim.cullingType = AnimationCullingType.AlwaysAnimate;
			this.anim.playAutomatically = false;
			this.CachedTrans = this.transform;
			this.basePosition = this.CachedTrans.localPosition;

			// Creates a child offset point 5 units along the main camera's forward vector, applied
			// as a local position, or at the origin when there is no main camera.
			this.CachedOfst = new GameObject { name = "CachedOfst" }.transform;
			this.CachedOfst.parent = this.CachedTrans;
			this.CachedOfst.localRotation = Quaternion.identity;
			this.CachedOfst.localScale = Vector3.one;
			var camera = Camera.main;
			if (camera != null) {
				this.CachedOfst.localPosition = 5.0f * camera.transform.forward;
			} else {
				this.CachedOfst.localPosition = Vector3.zero;
			}
			this.ParentTrans = this.CachedTrans.parent.transform;
			if (gaugeHolder == null) {
				gaugeHolder = CachedTrans.FindRecursive("gauge_null");
				if (gaugeHolder == null) {
					gaugeHolder = this.transform;
				}
			}
			var rends = this.GetComponentsInChildren<Renderer>();
			// The renderers named eye or mouth and the shadow_grid renderer are kept out of the
			// body list. Reading material gives each renderer its own instance, which later color
			// and outline changes edit and SetOriginalMaterial restores.
			renderers = rends.Where(p => !p.name.Equals("shadow_grid") && !p.name.Equals("eye") && !p.name.Equals("mouth")).Select(p => new Tuple<Renderer, Material>(p, p.material)).ToArray();
			faceRenderers = rends.Where(p => p.name.Equals("eye") || p.name.Equals("mouth")).Select(p => new Tuple<Renderer, Material>(p, p.material)).ToArray();

			matPetrify = SysResourceLoader.LoadImmediate(Data.BattleResources.HunterBaseMaterialPath("tex_ht_stone")).asset as Material;
			matPetrifyFace = SysResourceLoader.LoadImmediate(Data.BattleResources.HunterBaseMaterialPath("tex_ht_stone_face")).asset as Material;
		}

		protected virtual void Update()
		{
			if (CurrentState != null && motionEventList.Count > 0) {
				int frame = (int)(CurrentState.time * CurrentState.clip.frameRate);
				// Iterates backward so RemoveAt does not shift entries not yet visited. A fired
				// action may shrink the list (ChangeMotion clears it, for example), so indices
				// past the new count are skipped.
				for (int i = motionEventList.Count - 1; i >= 0; --i) {
					if (i >= motionEventList.Count) {
						continue;
					}
					var item = motionEventList[i];
					// Value1 is compared against the frame number, not seconds: an event added at
					// 12 fires on the first Update at frame 12 or later.
					if (item.Value1 <= frame) {
						motionEventList.RemoveAt(i);
						item.Value2();
					}
				}
			}
			if (rootMotionType != RootMotionType.None) {
				PlayRootMotion();
			}
		}

		public virtual void Show(bool tf)
		{
			ParentTrans.gameObject.SetActive(tf);
		}

		public void SetupEffectNode(string[] nodeNames, Transform defaultNode)
		{
			// There is one slot per EffectNodeId value, eight in all; a missing or unfound name
			// falls back to defaultNode.
			effectNodes = new Transform[Enum.GetNames(typeof(EffectNodeId)).Length];
			for (int i = 0; i < effectNodes.Length; ++i) {
				var node = i < nodeNames.Length ? CachedTrans.FindRecursive(nodeNames[i]) : null;
				effectNodes[i] = node != null ? node : defaultNode;
			}
		}

		public Transform GetEffectNode(EffectNodeId nodeId)
		{
			return effectNodes != null ? effectNodes[(int)nodeId] : null;
		}

		public void SetOutlineWidth(float width)
		{
			foreach (var pair in renderers) {
				pair.Value2.SetFloat("_OutlineWidth", width);
			}
		}

		public void SetOutlineColor(Color color)
		{
			foreach (var pair in renderers) {
				pair.Value2.SetColor("_OutlineColor", color);
			}
		}

		public void SetAddColor(Color color)
		{
			baseColor = color;
			UpdateAddColor(baseColor);
		}

		public void SetFlashColor(Color color)
		{
			flashColor = color;
		}

		public void SetPetrifyMaterial()
		{
			foreach (var pair in renderers) {
				// Swaps in the petrify materials without touching the per-renderer instances kept
				// in Value2, so SetOriginalMaterial can put them back.
				pair.Value1.sharedMaterial = matPetrify;
			}
			foreach (var pair in faceRenderers) {
				pair.Value1.sharedMaterial = matPetrifyFace;
			}
		}

		public void SetOriginalMaterial()
		{
			foreach (var pair in renderers) {
				pair.Value1.sharedMaterial = pair.Value2;
			}
			foreach (var pair in faceRenderers) {
				pair.Value1.sharedMaterial = pair.Value2;
			}
		}

		public void Flash(float flashTime)
		{
			// Stopping by name first makes a new flash restart the fade instead of running
			// alongside an earlier one.
			StopCoroutine("DoFlash");
			StartCoroutine("DoFlash", flashTime);
		}

		public void Pause()
		{
			if (CurrentState != null) {
				CurrentState.speed = 0.0f;
			}
			isPaused = true;
		}

		public void Resume()
		{
			if (CurrentState != null) {
				CurrentState.speed = baseSpeed * animSpeed;
			}
			isPaused = false;
		}

		public void ChangeMotion(string animName, float speed, WrapMode wrapMode = WrapMode.Default)
		{
			if (anim != null) {
				var realAnimName = string.IsNullOrEmpty(Prefix) ? animName : Prefix + animName;
				// An unknown name leaves CurrentState null and plays nothing, but the speed is
				// still stored and motion events are still cleared.
				CurrentState = GetAnimationState(realAnimName);
				if (CurrentState != null) {
					CurrentState.time = 0.0f;
					CurrentState.wrapMode = wrapMode;
					anim.Play(realAnimName);
				}
				// Set after the clip starts so the new state gets the speed, or 0 while paused.
				NowSpeed = speed;
				ClearMotionEvent();
			}
		}

		public void ChangeMotionCrossFade(string animName, float speed, float fadeTime = 0.3f, WrapMode wrapMode = WrapMode.Default)
		{
			if (anim != null) {
				var realAnimName = string.IsNullOrEmpty(Prefix) ? animName : Prefix + animName;
				CurrentState = GetAnimationState(realAnimName);
				if (CurrentState != null) {
					CurrentState.time = 0.0f;
					CurrentState.wrapMode = wrapMode;
					anim.CrossFade(realAnimName, fadeTime);
				}
				NowSpeed = speed;
				ClearMotionEvent();
			}
		}

		public void AddMotionEvent(float startTime, Action action)
		{
			motionEventList.Add(new Tuple<float,Action>(startTime, action));
		}

		public void AddMotionChangeEvent(Action action)
		{
			motionChangeEventList.Add(action);
		}

		public void StartRootMotion(RootMotionType motionType)
		{
			rootMotionType = motionType;
			if (motionType != RootMotionType.None) {
				rootMotionTime = 0.0f;
			} else {
				ResetRootMotion();
			}
		}

		public void ResetRootMotion()
		{
			rootMotionType = RootMotionType.None;
			CachedTrans.localPosition = basePosition;
		}

		public float CalcMotionTime(string animName)
		{
			if (anim != null) {
				var realAnimName = string.IsNullOrEmpty(Prefix) ? animName : Prefix + animName;
				var animState = GetAnimationState(realAnimName);
				if (animState != null) {
					// Uses only NowSpeed, not BaseSpeed: a 2 s clip at NowSpeed 0.5 gives 4 s.
					return animState.length / NowSpeed;
				}
			}
			return 0.0f;
		}

		protected AnimationState GetAnimationState(string stateName)
		{
			foreach (AnimationState animState in anim) {
				if (animState.name.Equals(stateName)) {
					return animState;
				}
			}
			return null;
		}

		protected void AddGauge(string path, float offset, ref RpgIfGauge instance)
		{
			if (string.IsNullOrEmpty(path)) {
				return;
			}
			var res = SysResourceLoader.Load(path, SysResourceLoadType.Async);
			var gauge = SysUIPanelManager.Instantiate3d(SysUIPanelId.Main, res.prefab, gaugeHolder.position);
			instance = gauge.GetComponent<RpgIfGauge>();
			if (instance != null) {
				// Only an instance carrying RpgIfGauge is kept, raised by offset; otherwise the
				// instance is destroyed and the ref receives null.
				gauge.transform.AddLocalPositionY(offset);
			} else {
				Destroy(gauge);
			}
		}

		private void ClearMotionEvent()
		{
			// Change callbacks run once and are dropped, and pending frame events are discarded
			// without firing.
			foreach (var action in motionChangeEventList) {
				if (action != null) {
					action();
				}
			}
			motionChangeEventList.Clear();
			motionEventList.Clear();
		}

		private void PlayRootMotion()
		{
			rootMotionTime += Time.deltaTime;
			var pos = basePosition;
			switch (rootMotionType) {
				case RootMotionType.Random:
					if (rootMotionTime < 0.3f) {
						// For 0.3 s the z position jitters within 0.1 either side of the base,
						// since 0.1 - 0.2 * r spans 0.1 to -0.1 for r in 0..1.
						pos.z -= 0.1f - 0.2f * UnityEngine.Random.value;
					} else {
						ResetRootMotion();
						return;
					}
					break;
				case RootMotionType.Elastic:
					// Pushes z back 0.15 over 0.05 s, holds until 0.15 s, then returns linearly by
					// 0.25 s; at 0.2 s the offset is 0.15 * 0.5 = 0.075.
					if (rootMotionTime < 0.05f) {
						pos.z -= 0.15f * (rootMotionTime / 0.05f);
					} else if (rootMotionTime < 0.15f) {
						pos.z -= 0.15f;
					} else if (rootMotionTime < 0.25f) {
						pos.z -= 0.15f * ((0.25f - rootMotionTime) / 0.1f);
					} else {
						ResetRootMotion();
						return;
					}
					break;
			}
			CachedTrans.localPosition = pos;
		}

		private void UpdateAddColor(Color color)
		{
			foreach (var pair in renderers) {
				pair.Value2.color = color;
			}
		}

		private IEnumerator DoFlash(float flashTime)
		{
			float passTime = flashTime;
			float flashRecp = 1.0f / flashTime;

			// The tint fades linearly from flashColor to black: with flashTime 0.2, after 0.1 s
			// the color is flashColor * 0.5. Afterward the base color is restored.
			while (passTime > 0.0f) {
				var val = passTime * flashRecp;
				UpdateAddColor(flashColor * val);
				passTime -= Time.deltaTime;
				yield return null;
			}
			UpdateAddColor(baseColor);
		}
	}
}
