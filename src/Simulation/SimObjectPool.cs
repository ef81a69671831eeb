/*
 * Keeps a pool of inactive UI icon objects, one stack per icon kind, so icons are reused instead
 * of instantiated each time. Each Create method pops a pooled icon, reparents it and reactivates
 * it. When that stack is empty, it instantiates the prefab that SimResourceManager holds as a
 * resident asset. Each Release method deactivates the icon, pushes it back and parks it under the
 * pool's own transform, which Start caches. ReleaseAll destroys only the icons currently parked in
 * the stacks.
 */
namespace Simulation {
	using UnityEngine;
	using System.Collections.Generic;
	using DRAROTEC;
	
	// オブジェクトプール
	public class SimObjectPool : SysSingletonBase<SimObjectPool> {
		/// <summary>
		/// Each stack holds released, inactive icons of one kind and is last-in first-out, so the
		/// most recently released icon is handed out first. Icons currently in use are not tracked
		/// anywhere here.
		/// </summary>
		Stack<SimUICommonIcon>	commonIcons_	= new Stack<SimUICommonIcon>();
		Stack<SimUIGearIcon>	gearIcons_		= new Stack<SimUIGearIcon>();
		Stack<SimUIItemIcon>	itemIcons_		= new Stack<SimUIItemIcon>();
		Stack<SimUIOrbIcon>		orbIcons_		= new Stack<SimUIOrbIcon>();
		Stack<SimUISoulIcon>	soulIcons_		= new Stack<SimUISoulIcon>();
		Stack<SimUIRecipeIcon>	recipeIcons_	= new Stack<SimUIRecipeIcon>();
		Stack<SimUICapsuleIcon>	capsuleIcons_	= new Stack<SimUICapsuleIcon>();

		//--------------------------------------------------
		static public SimUICommonIcon CreateCommonIcon(Transform parent)
		{
			// The Create methods read instance without a null check, so they require the singleton
			// to exist. The prefab path in the else branch must be among SimResourceManager's
			// resident filenames, or GetPrefab yields null.
			if(instance.commonIcons_.Count > 0) {
				var icon = instance.commonIcons_.Pop();
				icon.transform.parent = parent;
				// A reused common icon only gets its transform reset, with no Initialize call on
				// the icon itself. Its own Release call happens in ReleaseCommonIcon instead.
				icon.transform.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				// A fresh instance is created directly under parent and joins the pool only when
				// it is first released.
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICommonIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUICommonIcon>();
			}
		}
		
		// 共通アイコン解放
		static public void ReleaseCommonIcon(SimUICommonIcon icon)
		{
			// Without the pool singleton the icon is neither deactivated nor pooled and stays
			// under its current parent.
			if(instance == null) {
				return;
			}
			// Only the common icon kind calls its own Release before it is deactivated and
			// stacked.
			icon.Release();
			icon.gameObject.SetActive(false);
			instance.commonIcons_.Push(icon);
			// Moving the icon under the pool transform keeps it alive when its former parent is
			// destroyed. If Start has not run yet, cachedTransform is null and the icon moves to
			// the scene root.
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUIGearIcon CreateGearIcon(Transform parent)
		{
			// Same pattern as CreateCommonIcon plus an Initialize call on the reused icon. The
			// remaining kinds repeat this shape with their own stack and prefab path.
			if(instance.gearIcons_.Count > 0) {
				var icon = instance.gearIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIGearIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUIGearIcon>();
			}
		}
		// ギアアイコン解放
		static public void ReleaseGearIcon(SimUIGearIcon icon)
		{
			if(instance == null) {
				return;
			}
			// Releasing the same icon twice pushes it twice, so two later Create calls would hand
			// out the same object.
			icon.gameObject.SetActive(false);
			instance.gearIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUIItemIcon CreateItemIcon(Transform parent)
		{
			if(instance.itemIcons_.Count > 0) {
				var icon = instance.itemIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIItemIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUIItemIcon>();
			}
		}
		// アイテムアイコン解放
		static public void ReleaseItemIcon(SimUIItemIcon icon)
		{
			if(instance == null) {
				return;
			}
			icon.gameObject.SetActive(false);
			instance.itemIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUIOrbIcon CreateOrbIcon(Transform parent)
		{
			if(instance.orbIcons_.Count > 0) {
				var icon = instance.orbIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIOrbIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUIOrbIcon>();
			}
		}
		// オーブアイコン解放
		static public void ReleaseOrbIcon(SimUIOrbIcon icon)
		{
			if(instance == null) {
				return;
			}
			icon.gameObject.SetActive(false);
			instance.orbIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUISoulIcon CreateSoulIcon(Transform parent)
		{
			if(instance.soulIcons_.Count > 0) {
				var icon = instance.soulIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUISoulIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUISoulIcon>();
			}
		}
		// ソウルキューブアイコン解放
		static public void ReleaseSoulIcon(SimUISoulIcon icon)
		{
			if(instance == null) {
				return;
			}
			icon.gameObject.SetActive(false);
			instance.soulIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUIRecipeIcon CreateRecipeIcon(Transform parent)
		{
			if(instance.recipeIcons_.Count > 0) {
				var icon = instance.recipeIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUIRecipeIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUIRecipeIcon>();
			}
		}
		// レシピアイコン解放
		static public void ReleaseRecipeIcon(SimUIRecipeIcon icon)
		{
			if(instance == null) {
				return;
			}
			icon.gameObject.SetActive(false);
			instance.recipeIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		static public SimUICapsuleIcon CreateCapsuleIcon(Transform parent)
		{
			if(instance.capsuleIcons_.Count > 0) {
				var icon = instance.capsuleIcons_.Pop();
				icon.transform.parent = parent;
				icon.transform.Initialize();
				icon.Initialize();
				icon.gameObject.SetActive(true);
				return icon;
			}
			else {
				var go = SimResourceManager.GetPrefab("Assets/Sim Assets/Interfaces/Prefabs/Icon/SimUICapsuleIcon.prefab").InstantiateAsChild(parent);
				return go.GetComponent<SimUICapsuleIcon>();
			}
		}
		// カプセルアイコン解放
		static public void ReleaseCapsuleIcon(SimUICapsuleIcon icon)
		{
			if(instance == null) {
				return;
			}
			icon.gameObject.SetActive(false);
			instance.capsuleIcons_.Push(icon);
			icon.transform.parent = instance.cachedTransform;
		}

		//--------------------------------------------------
		// プール破棄
		static public void ReleaseAll()
		{
			// Icons handed out and not yet released are untouched. Each stack is cleared after its
			// loop, because changing a Stack while enumerating it throws. Destroy takes effect at
			// the end of the frame.
			foreach(var icon in instance.commonIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.commonIcons_.Clear();
			foreach(var icon in instance.gearIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.gearIcons_.Clear();
			foreach(var icon in instance.itemIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.itemIcons_.Clear();
			foreach(var icon in instance.orbIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.orbIcons_.Clear();
			foreach(var icon in instance.soulIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.soulIcons_.Clear();
			foreach(var icon in instance.recipeIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.recipeIcons_.Clear();
			foreach(var icon in instance.capsuleIcons_) {
				GameObject.Destroy(icon.gameObject);
			}
			instance.capsuleIcons_.Clear();
		}
		

		/// <summary>
		/// This is the parent for every parked icon, and it is set once in Start.
		/// </summary>
		UnityEngine.Transform cachedTransform;

		//--------------------------------------------------
		void Start()
		{
			instance.cachedTransform = transform;
		}
	}
} // namespace Simulation
