/*
 * Holds a delegate tagged with a Condition of Always, Success or Fail, together with a flag
 * exposed as IsReturnValue.
 */
#region

using System;

#endregion
namespace Promises
{
	internal class Callback
	{
#region Condition enum

		public enum Condition
		{
			Always,
			Success,
			Fail,
		}
#endregion

		public Callback(Delegate del, Condition cond, bool returnValue)
		{
			Del = del;
			Cond = cond;
			IsReturnValue = returnValue;
		}

		public bool IsReturnValue { get; private set; }

		public Delegate Del { get; private set; }

		public Condition Cond { get; private set; }
	}
}
