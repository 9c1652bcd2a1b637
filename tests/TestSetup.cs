using Xunit;

// The host's ObjectManager is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
