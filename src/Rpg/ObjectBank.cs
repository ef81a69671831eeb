/*
 * Lends items from a fixed array without allocating. Indices below UsedCount are lent and the rest
 * are free, and Back swaps a returned item to the boundary to keep that split. onBack runs on
 * every Back call, before the lookup, and in Clear it runs on every array element.
 */
using UnityEngine;
using System;

namespace Rpg
{
	/// <summary>オブジェクトバンク</summary>
	/// <remarks>
	/// あらかじめオブジェクトの配列を渡しておき、必要な時に貸し借りをする
	/// </remarks>
	public class ObjectBank<T> where T : class
	{
		public ObjectBank( T[] bank , Action<T> onBack=null )
		{
			this.bank = bank;
			this.onBack = onBack;
			UsedCount = 0;
		}
		
		public int UsedCount { get; private set; }			// 現在使われているオブジェクトの数
		
		public T Get()
		{
			if( UsedCount == bank.Length )
			{
				return	null;	// 限界
			}

			return bank[ UsedCount++ ];
		}

		/// <summary>バンク内のオブジェクトにアクション</summary>
		public void ForEach( Action<T> action )
		{
			if( action != null )
			{
				// Because the loop goes downward, an action that returns the current item only
				// swaps an already visited item into its slot, so no lent item is skipped.
				for( int ii=UsedCount-1 ; ii>=0 ; --ii )
				{
					action( bank[ ii ] );
				}
			}
		}
		
		public void Back( T obj )
		{
			if( obj != null )
			{
				if( onBack != null )
				{
					onBack( obj );
				}
				
				for( int ii = 0 ; ii < UsedCount ; ii++ )
				{
					if( bank[ ii ] == obj )	// 参照一致
					{
						// For example, with bank [A,B,C] and UsedCount 3, Back(A) gives UsedCount
						// 2 and [C,B,A].
						-- UsedCount ;
						bank[ ii ] = bank[ UsedCount ];
						bank[ UsedCount ] = obj;
						return;
					}
				}
				
				DRAROTEC.SysDebug.Log( "ObjectBank : Return illegal object!" );
			}
		}
		
		/// <summary>クリア</summary>
		public void Clear()
		{
			if( onBack != null )
			{
				Array.ForEach( bank , ( obj ) => { onBack( obj ); } );
			}
			UsedCount = 0;
		}
		
		T[]		bank;	// オブジェクト配列
		Action<T>	onBack;	// 返却時アクション
	}
}
