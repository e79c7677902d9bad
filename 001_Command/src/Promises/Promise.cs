/*
 * Contracts for an asynchronous outcome: Done, Fail and Always register handlers and return a
 * promise, so registrations chain, while Then takes a factory for the next promise; the generic
 * form passes a value of type T to its handlers.
 */
using System;
using System.Collections.Generic;

namespace Promises
{
  public interface Promise
  {
    Promise Done(System.Action callback);
    Promise Fail(System.Action callback);
    Promise Always(System.Action callback);
    Promise Then(System.Func<Promise> getNextPromise);
    Promise<T> Then<T>(System.Func<Promise<T>> getNextPromise);
    bool IsRejected { get; }
    bool IsResolved { get; }
    bool IsFulfilled { get; }
  }
  public interface Promise<T> : Promise
  {
    Promise<T> Done(Action<T> callback);
    Promise<T> Done(IEnumerable<Action<T>> callbacks);
    Promise<T> Fail(Action<T> callback);
    Promise<T> Fail(IEnumerable<Action<T>> callbacks);
    Promise<T> Always(Action<T> callback);
    Promise<T> Always(IEnumerable<Action<T>> callbacks);
  }
}
