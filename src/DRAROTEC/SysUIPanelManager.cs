/*
 * Singleton that owns four fixed UI panels set in the inspector plus panels created at run time,
 * and decides which layers the registered UICameras send input events to. Static wrappers forward
 * to the instance, and most of them do nothing when no instance exists. Run-time panels get ids
 * counting up from UserBegin. Every change to the enable flag, the priority list, the extra layer
 * mask, the clear flags or the camera list (except removal) recomputes the event mask. The result
 * is written to every registered UICamera together with the clear flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


namespace DRAROTEC
{
	public class SysUIPanelManager : SysSingletonBase<SysUIPanelManager>
	{
		/// <summary>
		/// Bits 28 to 31 set, so the UI event layers are layers 28 to 31.
		/// </summary>
		private const int uiLayerMask_ = unchecked((int)0xF0000000);

		/// <summary>
		/// Added to the UI layers only while no raycast priority is pushed.
		/// </summary>
		private int additionalLayerMask_ = 0;


		private class PanelInfo
		{
			public SysUIPanel panel;
			public SysUIPanelId panelId;
		}

		[SerializeField]
		private UIRoot _uiRoot;
		
		[SerializeField]
		public Camera _camera;
		
		[SerializeField]
		private SysUIPanel _debugPanel;
		
		[SerializeField]
		private SysUIPanel _systemPanel;

		[SerializeField]
		private SysUIPanel _dialogPanel;

		[SerializeField]
		private SysUIPanel _mainPanel;
		
		[SerializeField]
		private GameObject _prefabPanel;
		
		/// <summary>
		/// Holds only panels made by CreatePanel; the fixed panels are not in this list.
		/// </summary>
		private List<PanelInfo> panels_ = new List<PanelInfo>();

		/// <summary>
		/// Next id to hand out; it only increases, so ids of destroyed panels are not reused.
		/// </summary>
		private int genPanelId_ = (int)SysUIPanelId.UserBegin;

		/// <summary>
		/// Pushed layer masks; duplicates are kept and each pop removes one matching entry, not
		/// necessarily the last one pushed.
		/// </summary>
		private List<uint> raycastPriorityIds_ = new List<uint>();

		private bool isEnableRaycast_ = true;
		public bool enableRaycast_
		{
			get { return isEnableRaycast_; }
			set
			{
				isEnableRaycast_ = value;
				updateRaycastPriority();
			}
		}

		/// <summary>
		/// RemoveUICamera drops a camera without recomputing, which is enough because only
		/// registered cameras are written to.
		/// </summary>
		private List<UICamera> uiCameras_ = new List<UICamera>();

		private UnityEngine.CameraClearFlags clearFlags_ = UnityEngine.CameraClearFlags.Depth;
	
		#region static

		public static SysUIPanel GetPanel(SysUIPanelId panelId)
		{
			// Unlike most wrappers here, this and CreatePanel have no null-instance guard.
			return instance.getPanel_(panelId);
		}

		public static SysUIPanelId CreatePanel(bool enabled, string name = "")
		{
			return instance.createPanel_(enabled, name);
		}

		public static void DestroyPanel(SysUIPanelId panelId)
		{
			if (instance != null) instance.destroyPanel_(panelId);
		}

		/// <summary>
		/// Raycast最優先設定を押す.
		/// </summary>
		/// <param name="layerId">SysUILayerId.</param>
		public static void PushRaycastPriority(SysUILayerId layerId)
		{
			if (instance != null) instance.pushRaycastPriority_(SysLayerUtil.LayerMaskFromLayerId(layerId));
		}

		/// <summary>
		/// Raycastの最優先設定を取る.
		/// </summary>
		/// <param name="layerId">SysUILayerId.</param>
		public static void PopRaycastPriority(SysUILayerId layerId)
		{
			if (instance != null) instance.popRaycastPriority_(SysLayerUtil.LayerMaskFromLayerId(layerId));
		}

		/// <summary>
		/// Raycastを有効にするかどうか.
		/// </summary>
		public static bool enableRaycast
		{
			get { return instance != null ? instance.enableRaycast_ : false; }
			set
			{
				if (instance != null) instance.enableRaycast_ = value;
			}
		}

		public static void AddUICamera(UICamera uiCamera)
		{
			if (instance == null) return;
			instance.uiCameras_.Add(uiCamera);
			// A newly added camera gets the current mask and clear flags at once rather than
			// waiting for the next change.
			instance.updateRaycastPriority();
		}

		public static void RemoveUICamera(UICamera uiCamera)
		{
			if (instance == null) return;
			instance.uiCameras_.Remove(uiCamera);
		}

		public static int additionalLayerMask
		{
			get { return (instance == null ? 0 : instance.additionalLayerMask_); }
			set
			{
				if (instance == null) return;
				instance.additionalLayerMask_ = value;
				instance.updateRaycastPriority();
			}
		}

		public static UnityEngine.CameraClearFlags clearFlags
		{
			get { return (instance == null ? UnityEngine.CameraClearFlags.Nothing : instance.clearFlags_); }
			set
			{
				if (instance == null) return;
				instance.clearFlags_ = value;
				instance.updateRaycastPriority();
			}
		}
		
		public static UnityEngine.Camera camera
		{
			get { return instance._camera; }
		}

		public static GameObject Instantiate2d(SysUIPanelId panelId, SysUIAnchorType anchor, GameObject prefab)
		{
			return GetPanel(panelId).Instantiate2d(anchor, prefab);
		}

		public static GameObject Instantiate2d(SysUIPanelId panelId, SysUIAnchorType anchor, GameObject prefab, Vector2 position)
		{
			return GetPanel(panelId).Instantiate2d(anchor, prefab, position);
		}

		public static GameObject Instantiate2d(SysUIPanelId panelId, SysUIAnchorType anchor, GameObject prefab, Vector2 position, Vector2 scale)
		{
			return GetPanel(panelId).Instantiate2d(anchor, prefab, position, scale);
		}

		public static GameObject Instantiate3d(SysUIPanelId panelId, GameObject prefab, Vector3 posWorld)
		{
			return GetPanel(panelId).Instantiate3d(prefab, posWorld);
		}

		public static GameObject Instantiate3d(SysUIPanelId panelId, GameObject prefab, Vector3 posWorld, Vector3 posAddUI)
		{
			return GetPanel(panelId).Instantiate3d(prefab, posWorld, posAddUI);
		}

		public static void Adjust3d(Transform ui, Vector3 posWorld)
		{
			Adjust3d(ui, posWorld, Vector3.zero);
		}

		public static void Adjust3d(Transform ui, Vector3 posWorld, Vector3 posAddUI)
		{
			// Projects through the main scene camera, converts the screen point to UI local space,
			// zeroes z so the element lies on the panel plane, then adds posAddUI in UI units.
			UnityEngine.Vector3 posScreen = UnityEngine.Camera.main.WorldToScreenPoint(posWorld);
			UnityEngine.Vector3 posUILocal = SysCameraClip.instance.ScreenToGUIPos3(posScreen, SysCameraClip.Side.Center);
			posUILocal.z = 0.0f;
			ui.transform.SetLocalPosition(posUILocal + posAddUI);
			ui.transform.SetLocalScale(UnityEngine.Vector3.one);
		}

		#endregion

		#region internal

		private SysUIPanel getPanel_(SysUIPanelId panelId)
		{
			switch(panelId)
			{
			case SysUIPanelId.Debug: return _debugPanel;
			case SysUIPanelId.System: return _systemPanel;
			case SysUIPanelId.Dialog: return _dialogPanel;
			case SysUIPanelId.Main: return _mainPanel;
			default:
				// Ids other than the four fixed ones are looked up in the run-time list.
				return panels_.Find(p => p.panelId == panelId).panel;
			}
		}
		
		private SysUIPanelId createPanel_(bool enabled, string name)
		{
			// The prefab is instantiated under the UIRoot and gets the same camera as the fixed
			// panels.
			SysUIPanel panel = _prefabPanel.InstantiateAsChild(_uiRoot.transform).GetComponent<SysUIPanel>();
			panel.SetCamera(_camera);
			// A disabled panel is created with alpha 0, hidden but still present.
			panel.panel.alpha = (enabled ? 1.0f : 0.0f);
			panel.gameObject.name = "UIPanel(" + name + ")";

			// The current counter value becomes this panel's id before the counter advances.
			SysUIPanelId id = (SysUIPanelId)genPanelId_;
			++genPanelId_;
			PanelInfo info = new PanelInfo(){ panel=panel, panelId=id };
			panels_.Add(info);
			
			return id;
		}
		
		private void destroyPanel_(SysUIPanelId panelId)
		{
			PanelInfo info = panels_.Find(p => p.panelId == panelId);
			// Fixed panels are never in panels_, so their ids end here without destroying
			// anything.
			if (!SysDebug.VerifyNotNull(info, "panelId{1}: panel not found", panelId)) return;

			// Removed from the list before the GameObject is destroyed, so later lookups cannot
			// return a destroyed panel.
			panels_.Remove(info);

			GameObject.Destroy(info.panel.gameObject);
		}
	
		private void pushRaycastPriority_(SysUILayerMask layerMask)
		{
			raycastPriorityIds_.Add((uint)layerMask);

			updateRaycastPriority();
		}

		private void popRaycastPriority_(SysUILayerMask layerMask)
		{
			raycastPriorityIds_.Remove((uint)layerMask);

			updateRaycastPriority();
		}
		
		/// <summary>
		/// Disabled means no layer receives events; an empty priority list means all UI layers plus
		/// the extra mask; otherwise only the lowest-pushed layer and the UI layers below it.
		/// </summary>
		private void updateRaycastPriority()
		{
			int mask = 0;

			if (!enableRaycast_)
			{
				mask = 0;
			}
			else if (raycastPriorityIds_.Count == 0)
			{
				mask = uiLayerMask_ | additionalLayerMask_;
			}
			else
			{
				// The smallest pushed mask wins, whatever order masks were pushed in.
				uint idMin = UInt32.MaxValue;
				foreach (uint id in raycastPriorityIds_)
				{
					if (idMin > id) idMin = id;
				}
				// For a single-bit mask this sets that bit and every lower bit, e.g. 0x20000000
				// gives 0x3FFFFFFF, which ANDed with the UI mask leaves 0x30000000 (layers 28 and
				// 29). The extra mask is ignored while priorities are pushed.
				uint tmpMask = idMin * 2 - 1;
				mask = (int)tmpMask & uiLayerMask_;
			}

			foreach (var uiCamera in uiCameras_)
			{
				uiCamera.eventReceiverMask = mask;
				uiCamera.GetComponent<Camera>().clearFlags = this.clearFlags_;
			}
		}

		#endregion

		#region MonoBehaviourInterface
		
		/// <summary>
		/// Only fixed panels assigned in the inspector get the camera; empty slots are skipped.
		/// </summary>
		void Start()
		{
			if (_debugPanel != null) _debugPanel.SetCamera(_camera);
			if (_systemPanel != null) _systemPanel.SetCamera(_camera);
			if (_dialogPanel != null) _dialogPanel.SetCamera(_camera);
			if (_mainPanel != null) _mainPanel.SetCamera(_camera);
		}

		#endregion
	}
}
