/*
 * Stand-in for the FunctionalProgramming library: an optional value and the calls made on it,
 * also on a task of one.
 */
namespace FunctionalProgramming;

/// <summary>
/// Option holds a value only through its value constructor; Tap and IfNone run actions by that, and
/// Where can empty it.
/// </summary>
public readonly struct Unit;

public readonly struct NoneType;

public readonly struct Option<T>
{
    private readonly T _value;
    private readonly bool _isSome;

    internal Option(T value)
    {
        _value = value;
        _isSome = true;
    }

    public static implicit operator Option<T>(NoneType _) => default;

    public Option<T> Tap(Action<T> action)
    {
        if (_isSome)
            action(_value);
        return this;
    }

    public async Task<Option<T>> Tap(Func<T, Task> action)
    {
        if (_isSome)
            await action(_value);
        return this;
    }

    public Option<T> Where(Func<T, bool> predicate) => _isSome && predicate(_value) ? this : default;

    public async Task<Option<T>> IfNone(Func<Task> action)
    {
        if (!_isSome)
            await action();
        return this;
    }
}

public static class OptionTaskExtensions
{
    public static async Task<Option<T>> Tap<T>(this Task<Option<T>> option, Func<T, Task> action) =>
        await (await option).Tap(action);

    public static Task Ignore<T>(this Task<Option<T>> option) => option;

    public static Option<T> AsOption<T>(this object? value) => value is T result ? Prelude.Some(result) : Prelude.None;
}
