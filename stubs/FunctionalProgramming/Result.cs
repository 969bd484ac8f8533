/*
 * Stand-in for the FunctionalProgramming library: a value or the exception that stood in its way.
 */
namespace FunctionalProgramming;

public readonly struct Result<T>
{
    private readonly T _value;
    private readonly Exception? _exception;

    internal Result(T value)
    {
        _value = value;
        _exception = null;
    }

    private Result(Exception exception)
    {
        _value = default!;
        _exception = exception;
    }

    public static implicit operator Result<T>(Exception exception) => new(exception);

    public TResult Match<TResult>(Func<T, TResult> ok, Func<Exception, TResult> failure) =>
        _exception is null ? ok(_value) : failure(_exception);
}
