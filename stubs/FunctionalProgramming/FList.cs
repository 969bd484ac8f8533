/*
 * Stand-in for the FunctionalProgramming and FunctionalCollections libraries: an immutable list.
 */
using System.Collections;
using System.Collections.Immutable;
using FunctionalProgramming;

namespace FunctionalProgramming
{
    /// <summary>
    /// Wraps an immutable array as an enumerable list, convertible back to an ImmutableArray.
    /// </summary>
    public sealed class FList<T>(ImmutableArray<T> items) : IEnumerable<T>
    {
        public static implicit operator ImmutableArray<T>(FList<T> list) => list.ToImmutableArray();

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace FunctionalCollections
{
    public static class FList
    {
        public static FList<T> CreateRange<T>(T[] items) => new(items.ToImmutableArray());

        public static FList<T> ToFList<T>(this IEnumerable<T> items) => new(items.ToImmutableArray());
    }
}
