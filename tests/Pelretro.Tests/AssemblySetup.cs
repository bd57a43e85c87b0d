// Forms and fontconfig under Mono do not stand parallel test runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
