/*
 * Keeps reusable instances of a prefab under this object. Get activates a free instance and
 * creates a new one only when none is free. Back hides an instance and moves it to the free part
 * of the list, where indices below usedCount are lent. Clear frees all instances at once, and
 * Purge destroys only the free ones.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Rpg
{
	/// <summary>オブジェクトプール</summary>
	/// <remarks>
	/// パーティクルなどの毎回インスタンス化するものを
	/// 事前にインスタンス化しておき、必要な時に貸し出して、用が済んだら再プールする機構
	/// </remarks>
	public class ObjectPool<T> : MonoBehaviour where T : Component
	{
		public T Prefab
		{
			get { return prefab ; }
			set
			{
				prefab = value ;
				if( prefab != null )
				{
					// The prefab's local position, rotation and scale are applied to every new
					// instance.
					orgTrans = prefab.transform ;	// 初期値保存
				}
			}
		}

		public bool IsAutoHide { get ; set ; }
		
		public int Count
		{
			get { return usedCount ; }
		}

		void Awake()
		{
			cachedTrans = transform ;
			IsAutoHide = true ;
		}

		/// <summary>オブジェクトを取得する</summary>
		public T Get()
		{
			// Setting Prefab to a non-null value is the only way to fill prefab and orgTrans;
			// until then Get returns null.
			if( ( prefab == null ) || ( orgTrans == null ) )
			{
				return	null ;	// prefabに依存する
			}

			// The pool grows by one only when every instance is already lent.
			if( usedCount == pool.Count )
			{
				var obj = Instantiate( prefab ) as T ;
				if( obj == null )
				{
					return null ;
				}

				var trans = obj.transform ;

				// 座標をとりあえず初期化位置にもどす
				trans.parent = cachedTrans ;
				trans.localPosition = orgTrans.localPosition ;
				trans.localRotation = orgTrans.localRotation ;
				trans.localScale = orgTrans.localScale ;
				
				pool.Add( obj ) ;
			}

			T ret = pool[ usedCount++ ] ;
			ret.gameObject.SetActive( true ) ;
			return ret ;
		}

		/// <summary>オブジェクトを返却する</summary>
		public void Back( T inst )
		{
			if( inst != null )
			{
				int ii=0 ;
				for( ; ii < usedCount ; ii++ )
				{
					if( pool[ ii ] == inst )	// 参照一致
					{
						// Swapping with the last lent entry keeps the lent instances contiguous.
						-- usedCount ;
						pool[ ii ] = pool[ usedCount ] ;
						pool[ usedCount ] = inst ;
						if( IsAutoHide )
						{
							inst.gameObject.SetActive( false ) ;
						}
						return ;
					}
				}
				
				// チェック無しで登録できるのでPoolオブジェクト以外でも登録できてしまう為
				// 二重登録チェックはアリ
				for( ; ii < pool.Count ; ii++ )
				{
					// This loop is reached with ii equal to usedCount, so only free instances are
					// scanned; a repeated Back of the same instance just hides it.
					if( pool[ ii ] == inst )	// 参照一致
					{
						// 二重Backは非表示にするのみ
						if( IsAutoHide )
						{
							inst.gameObject.SetActive( false ) ;
						}
						return ;
					}
				}			
				
				DRAROTEC.SysDebug.Log( "ObjectPool : Return illegal object! [" + inst.name + "]" );
			}
		}

		/// <summary>クリア</summary>
		/// <param name="cond">条件指定アクチベート.判定式は貸し出し中のデータにたいする評価を行う.nullの場合はすべて非表示.</param>
		/// <example>
		///	// アクチベートがある場合、全て非表示
		/// pool.Clear( ( target ) => { return target.gameObject.activeSelf; } );
		/// </example>
		public void Clear( System.Func<T,bool> cond=null )
		{
			// Instances that fail cond stay active but are still counted as free afterwards.
			for( int ii = 0 ; ii < usedCount ; ii++ )
			{
				var trans = pool[ ii ] ;
				if( ( cond == null ) || cond( trans ) )
				{
					trans.gameObject.SetActive( false ) ;
				}
			}

			usedCount = 0 ;
		}

		/// <summary>
		/// 内部的に保持するオブジェクトを削除する
		/// </summary>
		public void Purge()
		{
			// Walking down to usedCount keeps lent instances, and each removal leaves the indices
			// still to be visited unchanged.
			for( int ii = pool.Count-1 ; ii >= usedCount ; ii-- )
			{
				Destroy( pool[ ii ].gameObject );
				pool.RemoveAt( ii );
			}
		}

		private int	usedCount;			// 利用中のオブジェクト
		private List<T>	pool = new List<T>();		// オブジェクトプール
		private T	prefab;				// 複製元のオブジェクト
		private Transform	cachedTrans;			// 親子関係を確立するためのシーン上の格納場所
		
		private Transform	orgTrans;			// 元のオブジェクトの位置情報や角度
	}
}
