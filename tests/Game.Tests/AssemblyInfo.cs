using Xunit;

// The game runs on one thread, as Unity runs it; the tests share its singletons, its tables and
// the engine stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
