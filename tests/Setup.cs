using Xunit;

// The game's statics and the stand-in's loop are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
