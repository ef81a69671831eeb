/*
 * Singleton that remembers the quest map's position and scale for each world, along with the last
 * world shown, so a map can return to where it was left. SetTransform records an entry and marks
 * that world as last. GetTransform falls back to a computed position for the newest world when
 * nothing is stored. GetLastWorldId treats 0 as unset and defaults to the newest world.
 */
using System.Collections.Generic;
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// クエストマップの表示位置情報を保持するクラス
	/// </summary>
	public class SimQuestMapMemorize : SysSingletonBase<SimQuestMapMemorize>
	{
		/// <summary>
		/// マップの情報
		/// </summary>
		public class MapTransform
		{
			/// <summary>
			/// ワールドID(クエストマップナンバー)
			/// </summary>
			public int worldId;
			/// <summary>
			/// 位置情報
			/// </summary>
			public Vector3 position;
			/// <summary>
			/// スケール情報
			/// </summary>
			public Vector3 scale;
		}

		/// <summary>
		/// 最後に表示したワールドID
		/// </summary>
		private int lastWorldId_;
		
		/// <summary>
		///ワールドID毎の表示情報リスト
		/// </summary>
		private Dictionary<int, MapTransform> mapTransforms_ = new Dictionary<int, MapTransform>();

		/// <summary>
		/// 全消去
		/// </summary>
		public void Clear()
		{
			lastWorldId_ = 0;
			mapTransforms_.Clear();
		}
		
		/// <summary>
		/// ワールドIDの表示情報を取得
		/// </summary>
		/// <param name="worldId">ワールドID</param>
		/// <returns>表示情報</returns>
		public MapTransform GetTransform(int worldId)
		{
			MapTransform transform;
			mapTransforms_.TryGetValue(worldId, out transform);
			// The fallback is used only for the newest world when it has no stored entry. It is
			// not added to the dictionary, so it is recomputed on each call and comes back null if
			// the newest quest's icon is missing.
			if(transform == null && worldId == SimParamManager.jsonQuestList.newWorldId){//最新ワールドのクエストにフォーカス
				var target = SysArrayExtension.Find<SimUIQuestIconRoot>(SimUIManager.questMap.questMap.normalIcons, (p=>p.questId==SimParamManager.jsonQuestList.newQuestId));
				if(target != null){
					Vector3 pos = Vector3.zero;
					var targetPos = target.transform.localPosition;
					// Scrolls the newest quest's icon into focus: an icon at y 300 in a view 800
					// high gives -300 - 400 = -700, while x and z stay 0 and the scale is one.
					pos.y = -targetPos.y - SimUIManager.questMap.questMap.pinchView.viewRect.height / 2;

					transform = new MapTransform(){
						worldId = worldId,
						position = pos,
						scale = Vector3.one
					};
				}
			}
			return transform;
		}

		/// <summary>
		/// ワールドIDの表示情報を設定
		/// </summary>
		/// <param name="worldId">ワールドID</param>
		/// <param name="position">位置情報</param>
		/// <param name="scale">スケール情報</param>
		public void SetTransform(int worldId, Vector3 position, Vector3 scale)
		{
			// Replaces any earlier entry for the same world.
			mapTransforms_[worldId] = new MapTransform()
			{
				worldId = worldId,
				position = position,
				scale = scale,
			};
			lastWorldId_ = worldId;
		}

		/// <summary>
		/// 最後に表示したワールドIDを取得
		/// </summary>
		/// <returns>最後に表示したワールドID</returns>
		public int GetLastWorldId()
		{
			// After Clear, or before any SetTransform, this returns the newest world and keeps it
			// as the last one.
			if (lastWorldId_ == 0)
			{
				lastWorldId_ = SimParamManager.jsonQuestList.newWorldId;
			}
			return lastWorldId_;
		}
	}
}
