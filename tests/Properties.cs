using Xunit;

// The forms share CurrentApp's static settings and one UI thread's controls.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
