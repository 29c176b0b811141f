using Xunit;

// The engine stand-in, the tables and the network layer are process-wide, as in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
