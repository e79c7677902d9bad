/*
 * Keeps callbacks in a list until the first Resolve or Reject. Settle then stores the value and
 * the flags, runs each waiting callback through Run, which filters by condition, and empties the
 * list. After settling, Add runs each new callback at once instead of queuing it. Then chains a
 * second promise that is created only after success.
 */
using System;
using System.Collections.Generic;

namespace Promises
{
	/// <summary>
	/// A promise settled by its owner: Resolve or Reject runs the Done or Fail callbacks, and the
	/// Always ones, with the value; a callback added after it is settled runs at once when its
	/// condition holds.
	/// </summary>
	public class Deferred<T> : Promise<T>
	{
		private List<Callback> callbacks = new List<Callback>();
		private T value;

		public bool IsRejected { get; private set; }
		public bool IsResolved { get; private set; }
		public bool IsFulfilled { get { return IsRejected || IsResolved; } }

		public Deferred<T> Resolve(T _value)
		{
			return Settle(_value, false);
		}

		public Deferred<T> Reject(T _value)
		{
			return Settle(_value, true);
		}

		private Deferred<T> Settle(T _value, bool rejected)
		{
			// Only the first settle counts. After Resolve(5), a later Reject(7) returns here, so
			// value stays 5, IsResolved stays true and no callback runs again.
			if (IsFulfilled)
			{
				return this;
			}
			// The flags are set before the loop. A callback that adds another callback to this
			// promise then finds it settled, and Add runs the new one at once instead of adding it
			// to the list being iterated.
			value = _value;
			IsRejected = rejected;
			IsResolved = !rejected;
			foreach (Callback callback in callbacks)
			{
				Run(callback);
			}
			callbacks.Clear();
			return this;
		}

		private void Run(Callback callback)
		{
			// && binds before ||, so a Success callback is skipped unless the promise is resolved
			// and a Fail callback unless it is rejected. Always callbacks pass in both cases.
			if (callback.Cond == Callback.Condition.Success && !IsResolved || callback.Cond == Callback.Condition.Fail && !IsRejected)
			{
				return;
			}
			// Add sets IsReturnValue only from the Action<T> overloads, so this cast matches the
			// delegate that was stored.
			if (callback.IsReturnValue)
			{
				((Action<T>)callback.Del)(value);
			}
			else
			{
				((Action)callback.Del)();
			}
		}

		private Deferred<T> Add(Delegate del, Callback.Condition cond, bool returnValue)
		{
			Callback callback = new Callback(del, cond, returnValue);
			if (IsFulfilled)
			{
				Run(callback);
			}
			else
			{
				callbacks.Add(callback);
			}
			return this;
		}

		private Promise<T> AddAll(IEnumerable<Action<T>> dels, Callback.Condition cond)
		{
			foreach (Action<T> del in dels)
			{
				Add(del, cond, true);
			}
			return this;
		}

		public Promise Done(Action callback) { return Add(callback, Callback.Condition.Success, false); }
		public Promise Fail(Action callback) { return Add(callback, Callback.Condition.Fail, false); }
		public Promise Always(Action callback) { return Add(callback, Callback.Condition.Always, false); }
		public Promise<T> Done(Action<T> callback) { return Add(callback, Callback.Condition.Success, true); }
		public Promise<T> Fail(Action<T> callback) { return Add(callback, Callback.Condition.Fail, true); }
		public Promise<T> Always(Action<T> callback) { return Add(callback, Callback.Condition.Always, true); }
		public Promise<T> Done(IEnumerable<Action<T>> callbacks) { return AddAll(callbacks, Callback.Condition.Success); }
		public Promise<T> Fail(IEnumerable<Action<T>> callbacks) { return AddAll(callbacks, Callback.Condition.Fail); }
		public Promise<T> Always(IEnumerable<Action<T>> callbacks) { return AddAll(callbacks, Callback.Condition.Always); }

		public Promise Then(Func<Promise> getNextPromise)
		{
			Deferred next = new Deferred();
			// getNextPromise is called only after this promise resolves. next then settles with
			// the second promise's outcome, carrying null either way.
			Done(() => getNextPromise().Done(() => next.Resolve(null)).Fail(() => next.Reject(null)));
			Fail(() => next.Reject(null));
			return next;
		}

		public Promise<TNext> Then<TNext>(Func<Promise<TNext>> getNextPromise)
		{
			Deferred<TNext> next = new Deferred<TNext>();
			Done(() => getNextPromise().Done(v => next.Resolve(v)).Fail(v => next.Reject(v)));
			// If this promise fails, the second promise is never created and next is rejected with
			// default(TNext).
			Fail(() => next.Reject(default(TNext)));
			return next;
		}
	}
}
