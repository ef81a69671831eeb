/*
 * Builds character models from resource prefabs. Gear IDs are mapped to prefab paths. The
 * Create*Async enumerators load a base prefab, instantiate it under a parent, then load each part
 * prefab in turn and rebind its skinned meshes to the base bones through SwapSkin and BindSkin.
 * The non-Async Create methods drive the same enumerators in a loop instead of running them as
 * coroutines. The Preload methods only issue load requests.
 */
using UnityEngine;
using System.Collections;
using DRAROTEC;

namespace Rpg
{
	/// <summary>モデル作成 ユーティリティクラス</summary>
	public static class ModelUtils
	{
		/// <summary>
		/// 防具IDからモデル名（パス付き）を取得する
		/// </summary>
		public static string GetModelNameFromId( int gearId , bool isMale )
		{
			// The ten-millions digit and above select the gear type, and the rest is the model
			// number. For example, 30000042 gives mainId 3 and subId 42, which D7 formats as
			// 0000042.
			int mainId = gearId / 10000000;
			int subId = gearId - mainId * 10000000;
			// The suffix depends on the part and on isMale; an ID whose type is none of the three
			// armour cases returns null.
			switch( mainId )
			{
				case GameDef.GEAR_TYPE_G_HEAD :	// Head
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , isMale ? "m00" : "f10" );
				case GameDef.GEAR_TYPE_G_BODY :	// Body
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , isMale ? "m01" : "f11" );
				case GameDef.GEAR_TYPE_G_ARM :	// Arm
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , isMale ? "m02" : "f12" );
			}
			return	null;
		}

		/// <summary>
		/// 武器IDからモデル名（パス付き）を取得する
		/// </summary>
		public static string GetModelNameFromId( int gearId )
		{
			// Uses the same split as the armour overload; IDs outside the five weapon types return
			// null.
			int mainId = gearId / 10000000;
			int subId = gearId - mainId * 10000000;
			switch( mainId )
			{
				case GameDef.GEAR_TYPE_W_L_SWORD :	// SWORD
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , "sword00" );
				case GameDef.GEAR_TYPE_W_LANCE :	// LANCE
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , "lance00" );
				case GameDef.GEAR_TYPE_W_HAMMER :	// HAMMER
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , "hammer00" );
				case GameDef.GEAR_TYPE_W_T_SWORD :	// DAGGER
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , "dagger00" );
				case GameDef.GEAR_TYPE_W_BOW :	// BOW
					return	string.Format( "Prefabs/ht_{0:D7}_{1}" , subId , "bow00" );
			}
			return	null;
		}

		/// <summary>
		/// ハンターモデルのプリロードを行う
		/// </summary>
		public static void PreloadHunterModel( string baseModel , string helmet , string armor , string gauntlet , string weapon , bool isAsync = true )
		{
			// Each non-empty name is requested separately and the returned requests are discarded,
			// so this only starts loads for later use.
			if( !string.IsNullOrEmpty( baseModel ) )	DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( baseModel ) , isAsync );
			if( !string.IsNullOrEmpty( helmet ) )		DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( helmet ) , isAsync );
			if( !string.IsNullOrEmpty( armor ) )		DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( armor ) , isAsync );
			if( !string.IsNullOrEmpty( gauntlet ) )		DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( gauntlet ) , isAsync );
			if( !string.IsNullOrEmpty( weapon ) )		DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( weapon ) , isAsync );
		}

		/// <summary>
		/// モンスターモデルのプリロードを行う
		/// </summary>
		public static void PreloadMonsterModel( string baseModel , string skin , bool isAsync = true )
		{
			if( !string.IsNullOrEmpty( baseModel ) )	DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.MonsterModelPath( baseModel ) , isAsync );
			if( !string.IsNullOrEmpty( skin ) )			DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.MonsterModelPath( skin ) , isAsync );
		}
		
		/// <summary>
		/// ハンターモデルを作成する
		/// </summary>
		public static GameObject CreateHunterModel( Transform parent , string baseModel , string helmet , string armor , string gauntlet , string weapon , int faceNo ,	bool isMale )
		{
			GameObject go = null;
			IEnumerator e = CreateHunterModelAsync( parent , baseModel , helmet , armor , gauntlet , weapon , faceNo , isMale );
			// MoveNext is called until the enumerator yields a GameObject or finishes; the null
			// yields made while a request is busy just repeat the loop. Returns null when no model
			// was created.
			while( e.MoveNext() )
			{
				go = e.Current as GameObject;
				if( go != null )	break;
			}
			return	go;
		}

		/// <summary>
		/// ハンターモデルを作成する
		/// </summary>
		public static IEnumerator CreateHunterModelAsync( Transform parent , string baseModel , string helmet , string armor , string gauntlet , string weapon , int faceNo ,	bool isMale )
		{
			// An empty base name or a missing base prefab ends the enumerator without yielding a
			// model, which CreateHunterModel reports as null.
			if( string.IsNullOrEmpty( baseModel ) )
			{
				yield break;
			}

			var request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( baseModel ) , true );
			while( request.isBusy ){ yield return null; }	// 終わるまで待つ
			if( request.prefab == null )
			{
				yield break;
			}

			var go = request.prefab.InstantiateAsChild( parent ) ;
			var root = go.transform;
			root.localScale = request.prefab.transform.localScale;
			// Bones are collected once from the base model, before any part is added, so every
			// part binds to the base skeleton. GetComponentsInChildren without true leaves out
			// inactive transforms.
			var bones = go.GetComponentsInChildren<Transform>();	// ボーンとして利用可能なもの
		
			// Parts load one after another in the order helmet, armor, gauntlet, weapon; an empty
			// name or a missing prefab skips only that part.
			if( !string.IsNullOrEmpty( helmet ) )
			{
				request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( helmet ) , true );
				while( request.isBusy ){ yield return null; }	// 終わるまで待つ
				
				if( request.prefab != null )
				{
					SwapSkin( bones , request.prefab , parent );
				}
			}

			if( !string.IsNullOrEmpty( armor ) )
			{
				request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( armor ) , true );
				while( request.isBusy ){ yield return null; }	// 終わるまで待つ

				if( request.prefab != null )
				{
					SwapSkin( bones , request.prefab , parent );
				}
			}

			if( !string.IsNullOrEmpty( gauntlet ) )
			{
				request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( gauntlet ) , true );
				while( request.isBusy ){ yield return null; }	// 終わるまで待つ
				
				if( request.prefab != null )
				{
					SwapSkin( bones , request.prefab , parent );
				}
			}

			if( !string.IsNullOrEmpty( weapon ) )
			{
				request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterModelPath( weapon ) , true );
				while( request.isBusy ){ yield return null; }	// 終わるまで待つ
			
				if( request.prefab != null )
				{
					SwapSkin( bones , request.prefab , parent );
				}
			}
						
			// Zero or negative face numbers are logged and replaced with 1.
			if( faceNo <= 0 )
			{
				DRAROTEC.SysDebug.Log( "Illegal faceNo is " + faceNo + " to 1" );
				faceNo = 1;	// 不正値なら1にする
			}
			// For example, a male model with faceNo 5 requests tex_ht_0000000_m03_005.
			string	matName = string.Format( "tex_ht_0000000_{0}_{1:D3}" , isMale ? "m03" : "f13" , faceNo );
			request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.HunterBaseMaterialPath( matName ) , true );
			while( request.isBusy ){ yield return null; }	// 終わるまで待つ

			// If the asset is not a Material, the face is left unchanged, but the model is still
			// yielded.
			var swapMaterial = request.asset as Material;
			if( swapMaterial != null )
			{
				// 取ってきたらEye/Mouthを差し替える
				var skins = go.GetComponentsInChildren<SkinnedMeshRenderer>();
				foreach( var skin in skins )
				{
					// Only renderers under the base model's hierarchy that are named exactly eye
					// or mouth receive the face material.
					if( skin.name.Equals( "eye" ) || skin.name.Equals( "mouth" ) )
					{
						skin.material = swapMaterial;
					}
				}
			}
			
			// Callers receive the model through this final yield; CreateHunterModel stops at the
			// first non-null GameObject.
			yield return go;
		}

		/// <summary>
		/// モンスターモデルを作成する
		/// </summary>
		public static GameObject CreateMonsterModel( Transform parent , string baseModel , string skin )
		{
			GameObject go = null;
			IEnumerator e = CreateMonsterModelAsync( parent , baseModel , skin );
			while( e.MoveNext() )
			{
				go = e.Current as GameObject;
				if( go != null )	break;
			}
			return	go;
		}

		/// <summary>
		/// モンスターモデルを作成する
		/// </summary>
		public static IEnumerator CreateMonsterModelAsync( Transform parent , string baseModel , string skin )
		{
			// Follows the same flow as the hunter version, with one optional skin part and no
			// scale copy or face material.
			if( string.IsNullOrEmpty( baseModel ) )
			{
				yield break;
			}

			var request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.MonsterModelPath( baseModel ) , true );
			while( request.isBusy ){ yield return null; }	// 終わるまで待つ
			if( request.prefab == null )
			{
				yield break;
			}

			var go = request.prefab.InstantiateAsChild( parent ) ;
			
			var bones = go.GetComponentsInChildren<Transform>();	// ボーンとして利用可能なもの
			
			if( !string.IsNullOrEmpty( skin ) )
			{
				request = DRAROTEC.SysResourceLoader.Load( Rpg.Battle.Data.BattleResources.MonsterModelPath( skin ) , true );
				while( request.isBusy ){ yield return null; }	// 終わるまで待つ
				
				if( request.prefab != null )
				{
					SwapSkin( bones , request.prefab , parent );
				}
			}
			
			yield return go;
		}

		/// <summary>
		/// モデル差し替え
		/// </summary>
		/// <remarks>
		/// 指定したModelを自身の持つモデルと差し替えます
		/// 例えば、モンスターを理解せずにアクセサリーを付けると
		/// ボーンがつながらずちぎれた状態のモデルが取得できます。
		/// この機能を使って差し替えを行う事で付け替えが出来ます。
		/// </remarks>
		public static void SwapSkin( Transform[] bones , GameObject prefab , Transform parent )
		{
			if( prefab != null )
			{
				// A throwaway copy is instantiated so that its skinned renderers can be moved out
				// and rebound while the prefab itself stays untouched.
				var workGo = Object.Instantiate( prefab ) as GameObject ;
				
				// 非アクティブなものも含めて取得する
				var skinCache = workGo.GetComponentsInChildren<SkinnedMeshRenderer>( true );
				
				// Each renderer, inactive ones included, is reparented to parent before rebinding;
				// BindSkin may then move it again next to an object of the same name.
				foreach( var skin in skinCache )
				{
					// skinの親を付け替える
					skin.transform.parent = parent ;
					
					// ボーン差し替え
					BindSkin( bones , skin , true ) ;
				}
				
				// The renderers were already moved out of the copy, so destroying it removes only
				// what is left.
				Object.Destroy( workGo ) ;
			}
		}

		/// <summary>
		/// ボーンを自身に合わせて譲渡する
		/// variationは前提として同じボーンを持つ
		/// </summary>
		public static void BindSkin( Transform root , SkinnedMeshRenderer skin , bool swap=false )
		{
			// Unlike the bone list built in the hunter and monster builders, this one includes
			// inactive transforms.
			var bindBones = root.GetComponentsInChildren<Transform>(true);
			BindSkin( bindBones , skin , swap );
		}

		/// <summary>
		/// ボーンを自身に合わせて譲渡する
		/// variationは前提として同じボーンを持つ
		/// </summary>
		public static void BindSkin( Transform[] bindBones , SkinnedMeshRenderer skin , bool swap=false )
		{
			var skinTransform = skin.transform;
			var orgBones = skin.bones ;
			var newBones = new Transform[ orgBones.Length ] ;
			var skinName = skin.name;
			var orgBoneNames = new string[orgBones.Length];	// キャッシュしておく
			for( int ii = 0 ; ii < orgBones.Length ; ii++ )
			{
				orgBoneNames[ ii ] = orgBones[ ii ].name;
			}
			
			// newBones keeps the skin's original bone order and fills each slot with the candidate
			// of the same name. For example, skin bones [hip, spine] with candidates spine at 3
			// and hip at 7 give [hip(7), spine(3)].
			for( int jj = 0 ; jj < bindBones.Length ; jj++ )
			{
				var newBone = bindBones[ jj ];
				string newBoneName = newBone.name ;
				
				// swap指定時、スキンと同名のものは差し替える
				if( swap && ( newBoneName == skinName ) )
				{
 					// With swap set, a candidate named like the skin is treated as the part it
 					// replaces: the skin moves under that object's parent at local position zero,
 					// and the old object is deactivated.
 					skinTransform.parent = newBone.transform.parent;
					skinTransform.localPosition = Vector3.zero;
					newBone.gameObject.SetActive( false ) ;
								
				}
				// 次はボーン
				else
				{
					// Only the first slot with a matching name is filled, but a later candidate
					// with the same name overwrites it; slots with no match stay null.
					for( int ii = 0 ; ii < orgBones.Length ; ii++ )
					{
						if( orgBoneNames[ ii ] != newBoneName )
							continue ;
						
						newBones[ ii ] = newBone ;
						break ;
					}
				}
			}

			skin.bones = newBones ;
		}
	}
}
