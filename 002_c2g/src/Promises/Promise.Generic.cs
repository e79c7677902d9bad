/*
 * Typed promise contract whose callbacks take a T. Each registration returns a Promise<T>, so
 * calls can be chained, either one callback at a time or as a sequence of callbacks.
 */
namespace Promises
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public interface Promise<T> : Promise
    {
        Promise<T> Always(Action<T> callback);
        Promise<T> Always(IEnumerable<Action<T>> callbacks);
        Promise<T> Done(Action<T> callback);
        Promise<T> Done(IEnumerable<Action<T>> callbacks);
        Promise<T> Fail(Action<T> callback);
        Promise<T> Fail(IEnumerable<Action<T>> callbacks);
    }
}
