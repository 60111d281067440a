using Xunit;

// The program's singletons and its forms are shared: tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
