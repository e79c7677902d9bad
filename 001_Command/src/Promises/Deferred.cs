/*
 * A non-generic Deferred: Deferred<object> with nothing added.
 */
namespace Promises
{
	public class Deferred:Deferred<object>
	{
	}
}
