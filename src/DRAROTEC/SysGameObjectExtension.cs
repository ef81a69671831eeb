using UnityEngine;

namespace DRAROTEC
{
	public static class SysGameObjectExtension
	{
		/// <summary>
		/// ゲームオブジェクトのプレハブを子供として生成する
		/// 生成位置は trsParent を基準とした zero の位置
		/// </summary>
		public static GameObject InstantiateAsChild(
				this GameObject prefabObject, Transform trsParent)
		{
			// Default placement: local zero position, identity rotation, unit scale.
			return prefabObject.InstantiateAsChild(
					trsParent, Vector3.zero);
		}
			
		/// <summary>
		/// ゲームオブジェクトのプレハブを子供として生成する
		/// 生成位置は trsParent を基準とした localPosition の位置
		/// </summary>
		public static GameObject InstantiateAsChild(
				this GameObject prefabObject, Transform trsParent, Vector3 localPosition)
		{
			return prefabObject.InstantiateAsChild(
					trsParent, localPosition, Quaternion.identity);
		}
			
		/// <summary>
		///  ゲームオブジェクトのプレハブを子供として生成する
		/// 生成位置は trsParent を基準とした localPosition の位置で、
		/// localRotation に回転する
		/// </summary>
		public static GameObject InstantiateAsChild(
				this GameObject prefabObject, Transform trsParent, 
				Vector3 localPosition,Quaternion localRotation)
		{
			return prefabObject.InstantiateAsChild(
					trsParent, localPosition, localRotation, Vector3.one);
		}
			
		/// <summary>
		/// ゲームオブジェクトのプレハブを子供として生成する
		/// 生成位置は trsParent を基準とした localPosition の位置で、
		/// localRotation に回転して localScale の大きさにする
		/// </summary>
		public static GameObject InstantiateAsChild(
				this GameObject prefabObject, Transform trsParent, 
				Vector3 localPosition,Quaternion localRotation, Vector3 localScale)
		{
			// Created at the origin first; the local values are set only after parenting, so they
			// are relative to trsParent.
			GameObject objInst = Object.Instantiate(
							prefabObject, Vector3.zero,	Quaternion.identity) as GameObject;
			
			// Setting parent keeps the world pose, so the local values below must come after this
			// line.
			objInst.transform.parent		= trsParent;
			objInst.transform.localPosition	= localPosition;
			objInst.transform.localRotation	= localRotation;
			objInst.transform.localScale	= localScale;
			return objInst;
		}
		/// <summary>
		/// ゲームオブジェクトを再帰的にレイヤー設定する
		/// </summary>
		public static void SetLayerRecursively(this GameObject go, int layer, bool includeInactive = false)
		{
			// The result includes go itself; inactive children are changed only when
			// includeInactive is true.
			foreach (Transform trans in go.GetComponentsInChildren<Transform>(includeInactive))
			{
				trans.gameObject.layer = layer;
			}
		}
	}
}
