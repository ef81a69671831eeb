// The engine stand-in's frame loop and scenes are static: tests that run frames go one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
