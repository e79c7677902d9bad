using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The game runs on one thread, as Unity runs it; the tests share its singletons, its tables and
// the engine stand-in, so they run one at a time, the test classes in the order of their names,
// the same on every run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "Game.Tests")]

public class ByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName, System.StringComparer.Ordinal);
    }
}
