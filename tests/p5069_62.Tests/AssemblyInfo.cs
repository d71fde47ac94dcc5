using Xunit;

// The simulated controller is one instance per process and the pages share the UI thread's
// message loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
