using Xunit;

// The parser, the device manager and the windows keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
