/*
 * Untyped promise contract. Always, Done and Fail register callbacks; Then chains a follow-on
 * promise, typed or not; and three flags report the promise's state.
 */
namespace Promises
{
    using System;

    public interface Promise
    {
        Promise Always(Action callback);
        Promise Done(Action callback);
        Promise Fail(Action callback);
        Promise Then(Func<Promise> getNextPromise);
        Promise<T> Then<T>(Func<Promise<T>> getNextPromise);

        bool IsRejected { get; }

        bool IsResolved { get; }

        bool IsFulfilled { get; }
    }
}
