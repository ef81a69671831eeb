/*
 * Keeps nine on/off tutorial flags in a singleton array indexed by (int)TutorialFlagType, with
 * static calls to set, reset, read and clear them. ResetFlag goes through SetFlag, and every call
 * returns early (GetFlag returns false) when no instance exists, so callers need not check for
 * one.
 */
using UnityEngine;
using DRAROTEC;

namespace Rpg.Battle
{
	/// <summary>
	/// Flag制御系
	/// </summary>
	public class TutorialFlag : SysSingletonBase<TutorialFlag> {
		
		
		//--------------------------------------------------------------------------------------------------
		/// フラグ領域
		//--------------------------------------------------------------------------------------------------
		bool[]	flag_ = new bool[ 9 ];
		


		//--------------------------------------------------------------------------------------------------
		/// フラグを立てる
		//--------------------------------------------------------------------------------------------------
		public static void SetFlag( TutorialFlagType flagType, bool set=true )
		{
			// Without an instance the call is silently ignored and nothing is stored.
			if( SysSingletonBase<TutorialFlag>.instance == null ){ return; }
			// The flag type's integer value must be 0 to 8, because the array holds nine slots; a
			// larger value throws IndexOutOfRangeException.
			SysSingletonBase<TutorialFlag>.instance.flag_[ (int)flagType ] = set;
		}


		//--------------------------------------------------------------------------------------------------
		/// フラグを折る
		//--------------------------------------------------------------------------------------------------
		public static void ResetFlag( TutorialFlagType flagType )
		{
			// Routing through SetFlag gives reset the same missing-instance guard and index rule.
			SetFlag( flagType, false );
		}

		//--------------------------------------------------------------------------------------------------
		/// フラグを取得する
		//--------------------------------------------------------------------------------------------------
		public static bool GetFlag( TutorialFlagType flagType )
		{
			// Reads as false whenever no instance exists, the same as an unset flag.
			if( SysSingletonBase<TutorialFlag>.instance == null ){ return false; }
			// The same 0 to 8 range applies when reading.
			return SysSingletonBase<TutorialFlag>.instance.flag_[ (int)flagType ];
		}

		//--------------------------------------------------------------------------------------------------
		/// 全クリアする
		//--------------------------------------------------------------------------------------------------
		public static void ClearFlag()
		{
			// With no instance there is no array to clear, so the call does nothing.
			if( SysSingletonBase<TutorialFlag>.instance == null ){ return; }
			// Resets every slot to false.
			for( int i=0; i<SysSingletonBase<TutorialFlag>.instance.flag_.Length; i++ ){
				SysSingletonBase<TutorialFlag>.instance.flag_[i] = false;
			}
		}
	}
}
