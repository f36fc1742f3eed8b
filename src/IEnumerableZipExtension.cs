/*
 * Pairs two sequences element by element and runs to the end of the longer one; once one side runs
 * out, its place in each remaining pair is filled with the type's default value, for example null
 * for strings.
 */
using System;
using System.Collections.Generic;

public static class IEnumerableZipExtension
{
    public static IEnumerable<TResult> Zip<TFirst, TSecond, TResult>(
        this IEnumerable<TFirst> first,
        IEnumerable<TSecond> second,
        Func<TFirst, TSecond, TResult> resultSelector)
    {
        var firstEnumerator = first.GetEnumerator();
        var secondEnumerator = second.GetEnumerator();

        while (firstEnumerator.MoveNext())
        {
            if (secondEnumerator.MoveNext())
                yield return resultSelector(firstEnumerator.Current, secondEnumerator.Current);
            else
                yield return resultSelector(firstEnumerator.Current, default(TSecond));
        }

        while (secondEnumerator.MoveNext())
            yield return resultSelector(default(TFirst), secondEnumerator.Current);
    }
}
