/*
 * Stand-in for the FunctionalProgramming library: the factories of options and results.
 */
namespace FunctionalProgramming;

public static class Prelude
{
    public static NoneType None => default;

    public static Option<T> Some<T>(T value) => new(value);

    public static Option<Unit> Some() => new(default(Unit));

    public static Result<T> Ok<T>(T value) => new(value);
}
