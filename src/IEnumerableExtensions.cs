using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// IEnumerable拡張クラス
/// </summary>
public static class IEnumerableExtensions
{
    /// <summary>
    /// IEnumerableから条件を指定して最小のもの一つを抽出する
    /// </summary>
    /// <typeparam name="TSource">ジェネリック値(IEnumerable用)</typeparam>
    /// <typeparam name="TResult">ジェネリック値(selector用)</typeparam>
    /// <param name="self">配列</param>
    /// <param name="selector">抽出条件</param>
    /// <returns>抽出結果のソース値</returns>
    /// <example>players.FindMin( p => p.HP )</example>
    public static TSource FindMin<TSource, TResult>( this IEnumerable<TSource> self, Func<TSource, TResult> selector )
    {
        // Min is recomputed for every element tested, so this is quadratic; an empty sequence
        // throws. Ties return the first match.
        return self.First( c => selector( c ).Equals( self.Min( selector ) ) );
    }

    /// <summary>
    /// IEnumerableから条件を指定して最大のもの一つを抽出する
    /// </summary>
    /// <typeparam name="TSource">ジェネリック値(IEnumerable用)</typeparam>
    /// <typeparam name="TResult">ジェネリック値(selector用)</typeparam>
    /// <param name="self">配列</param>
    /// <param name="selector">抽出条件</param>
    /// <returns>抽出結果のソース値</returns>
    /// <example>players.FindMax( p => p.HP )</example>
    public static TSource FindMax<TSource, TResult>( this IEnumerable<TSource> self, Func<TSource, TResult> selector )
    {
        // Same shape as FindMin: Max is recomputed per element, an empty sequence throws, and the
        // first of several equal maxima wins.
        return self.First( c => selector( c ).Equals( self.Max( selector ) ) );
    }
}
