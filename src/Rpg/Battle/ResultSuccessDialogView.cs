/*
 * Shows one result cell per slot transform on the victory dialog and fills each cell with a
 * hunter's stats, name, icon and 3D model. Awake creates the cells and hooks up the button, and
 * the button does nothing except raise isClose. The owning screen then shows or hides the cells
 * and hands over the hunters through SetHunterList. Each cell gets its own hunter's status
 * together with the party-wide maximum of every stat.
 */
using UnityEngine;
using System.Collections.Generic;
using DRAROTEC;
using Rpg.Battle;
using Rpg.Battle.Data;
using Simulation;

namespace Rpg.Battle
{
    public class ResultSuccessDialogView : MonoBehaviour
    {
        #region フィールド
        /// <summary>
        /// Set to true by the button and never cleared in this class, so once raised it stays
        /// raised for the life of this object.
        /// </summary>
        public bool				isClose;			//戦闘のダイアログを閉じたか

		[SerializeField] private Transform[]			cellPos;			//ハンターCellの座標
		[SerializeField] private SimUIButton			button;				//更新ボタン

		#region Dialog
		/// <summary>
		/// Index i holds the cell created under cellPos[i], and SetHunterList matches that index
		/// against a hunter's posId.
		/// </summary>
		private List<ResultSuccessDialogCellView>		dialogCellView  = new List<ResultSuccessDialogCellView>(); //ハンターのCell表示

		#endregion Dialog
        #endregion フィールド

        #region MonoBehavior methods(override)
		
        private void Awake()
        {
			//---reource
			string path           = BattleResources.CommonModelPath( "ResultSuccessDialogCell" );

			//---cell
			for(int i = 0; i < cellPos.Length; i++)
			{
				var prefab            = SysResourceLoader.Load( path, SysResourceLoadType.Async );
				// Each cell is parented under its slot, so the list order follows the cellPos
				// order.
				dialogCellView.Add( prefab.prefab.InstantiateAsChild( cellPos[i] ).GetComponent<ResultSuccessDialogCellView>() );
			}

            //---button
            if (button != null)
            {
                button.onClick += (buttonNo) => 
				{
					isClose = true;
                };
            }
        }

        private void OnDestroy()
        {
			// Drops the references only; it does not destroy the cell objects.
			dialogCellView.Clear();
        }
        #endregion MonoBehavior methods(override)
		
		public void ShowDialogCell()
		{
			for(int i = 0; i < dialogCellView.Count; i++)
			{
				// Unity's overloaded null check also skips cells whose objects have already been
				// destroyed.
				if(dialogCellView[i] != null)
					dialogCellView[i].gameObject.SetActive(true );
			}
		}

		public void HideDialogCell()
		{
			for(int i = 0; i < dialogCellView.Count; i++)
			{
				if(dialogCellView[i] != null)
					dialogCellView[i].gameObject.SetActive(false );
			}
		}

		/// <summary>
		/// The hunter array must hold at least as many entries as there are cells, because the
		/// first loop indexes it by the cell count.
		/// </summary>
		public void SetHunterList (Hunter[] hunter)
		{
			//ダメージ、回復量、計算用の数値取得
			int[] pointValue = new int[ 5 ];
			// Each pointValue slot keeps the highest total among those hunters; with damages of
			// 300, 120 and 50, slot 0 ends at 300, and because every slot starts at 0, a stat that
			// is negative for all hunters stays at 0.
			for (int i = 0; i < dialogCellView.Count; i++)
			{
				var status = hunter[ i ].Status;

				pointValue[ 0 ] = Mathf.Max( pointValue[ 0 ], status.TotalDamage ); //ダメージ
				pointValue[ 1 ] = Mathf.Max( pointValue[ 1 ], status.TotalRecover ); //回復
				pointValue[ 2 ] = Mathf.Max( pointValue[ 2 ], status.TotalCombo ); //コンボ
				pointValue[ 3 ] = Mathf.Max( pointValue[ 3 ], status.TotalStun ); //Stun
				pointValue[ 4 ] = Mathf.Max( pointValue[ 4 ], status.TotalGuardNum ); //ガード回数
			}
			
			for (int i = 0; i < dialogCellView.Count; i++)
			{
				// A cell with no hunter whose posId equals its index is left unchanged; if several
				// hunters share a posId, the last one in the array wins.
				foreach (var h in hunter)
				{
					HunterStatus hunterStatus = h.Status;
					var suit = hunterStatus.Profile;
					if (suit.posId != i) continue;

					//ステータス
					dialogCellView[ i ].SetStatus(hunterStatus,pointValue );

					//名前
					dialogCellView[ i ].SetName( suit.userName );

					//アイコン
					dialogCellView[i].SetIcon(hunterStatus, h.Id);

					//3Dモデル表示
					dialogCellView[i].SetHunterModel( hunterStatus, i );
				}
			}
			
		}

    }
}
