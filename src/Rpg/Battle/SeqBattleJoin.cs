/*
 * A debug sequence that lets the player pick a battle weapon and a gear rarity through
 * immediate-mode GUI. cmdEntry turns the menu on at phase 0 and then idles while OnGUI draws it on
 * every GUI event. Picking a weapon stores the choice in BattleContext and jumps the phase to
 * PLAY_BATTLE. The next cmdEntry then clears the menu and finishes.
 */
using UnityEngine;
using System;

using DRAROTEC;

namespace Rpg.Battle
{
	/// <summary>
	/// デバッグ用の武器選択シーケンス
	/// </summary>
	public class SeqBattleJoin : SysSequenceBase
	{
        private const int SELECT_WEAPON = 0; 
		private const int PLAY_BATTLE   = 200;

		//メインループ引数
		private Action uiAction = null;

        private String strRarity = "1";

        public SeqBattleJoin()
            : base()
		{
		}

        public override void OnGUI()
		{
			if( uiAction != null )
			{
				uiAction();
			}
		}

		protected override void cmdEntry()
        {
			switch( phase )
			{
				// Phases 1 through 199 match no case, so the sequence waits here while the menu is
				// up.
				case 0:
					uiAction	= UISelectWeapon;
					phase ++;
					break;
				case PLAY_BATTLE:
					uiAction	= null;
					Done( null );
					break;
			}
		}

		void UISelectWeapon()
		{
			var index		= UISelectItems( Enum.GetNames( typeof( BattleWeapon ) ), () =>
				{
					GUILayout.BeginHorizontal();
					GUILayout.Label( "Weapon Gear Rarity : " );
					strRarity = GUILayout.TextField( strRarity, 100 );
					GUILayout.EndHorizontal();

                    int rarity;
                    // Text that fails to parse gives a rarity of 0, and the value is written to
                    // BattleContext on every GUI pass, not only when a weapon is picked.
                    int.TryParse(strRarity, out rarity);
                    BattleContext.Instance.rarityEffect = rarity;
                } );

			if( index >= 0 )
			{
				// The weapon id is 111 plus the position of the name in BattleWeapon; the third
				// name, index 2, gives 113.
				BattleContext.Instance.weaponId = 111 + index;
				phase					= PLAY_BATTLE;
			}
		}

		int UISelectItems( string[] items, Action optionAction = null )
		{
			if( items == null || items.Length == 0 ) return -1;

			var screenWidth		= (float)Screen.width;
			var screenHeight	= (float)Screen.height;
			var itemCount		= (float)items.Length;

			GUILayout.BeginHorizontal();
			GUILayout.Space( screenWidth * 0.5f );
			GUILayout.BeginVertical();

			if( optionAction != null ) optionAction();
			// The grid starts at -1, so it returns -1 unless an entry was clicked in this call.
			// The column starts at half the screen width and is 35% of the width wide, with 10% of
			// the screen height per item, so four items take 40% of the height.
			var result			 = GUILayout.SelectionGrid( -1, items, 1, GUILayout.Width( screenWidth * 0.35f ),
                                                            GUILayout.Height( screenHeight * 0.1f * itemCount ) );

			GUILayout.EndVertical();
			GUILayout.EndHorizontal();

			return result;
		}
	}
}
