/*
 * Shows a player's friend code and login time in two labels. The setters do nothing when a label
 * is not assigned.
 */
using DRAROTEC;
using UnityEngine;

namespace Simulation
{
	/// <summary>
	/// プレイヤー情報.
	/// </summary>
	public class  SimUIPlayerInfo : MonoBehaviour
	{
		[SerializeField] private UILabel _labelUserId = null;		/// ユーザーID
		[SerializeField] private UILabel _labelLoginTime = null;	// ログイン日時
		//----------------------------------------------------------------------
		// プロパティ:ユーザーID set
		//----------------------------------------------------------------------
		public string userId
		{
			// Write-only, with a skip when the label is unassigned, so prefabs without this label
			// still accept Setup.
			set
			{ if ( _labelUserId != null )
				{ _labelUserId.text = value; }
			}
		}
		//----------------------------------------------------------------------
		// プロパティ:ログイン日時 set
		//----------------------------------------------------------------------
		public string loginTime
		{
			set
			{ if ( _labelLoginTime != null )
				{ _labelLoginTime.text = value; }
			}
		}
		//----------------------------------------------------------------------
		// セットアップ
		//----------------------------------------------------------------------
		public void Setup( SimJsonPlayerData playerData )
		{
			// The friend code is what appears in the user ID label. The login time is shown using
			// its type's default ToString.
			userId    = playerData.friendcode;
			loginTime = playerData.loginTime.ToString();
		}
	}
}
