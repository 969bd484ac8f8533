/*
 * Stand-in for the FunctionalProgramming library: running an action on every item.
 */
namespace FunctionalProgramming;

public static class EnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
            action(item);
    }

    public static Task ForEach<T>(this IEnumerable<T> items, Func<T, Task> action) =>
        Task.WhenAll(items.Select(action));
}
