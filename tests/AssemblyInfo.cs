using Xunit;

// SQLHelper keeps one static connection, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
