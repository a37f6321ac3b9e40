using Xunit;

// The tests drive WinForms forms under Mono, which wants them all on one thread: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
