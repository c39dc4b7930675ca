using Xunit;

// The program keeps device lists, polling switches, broadcasts and the language in static state, as it
// does at run time: tests run one at a time so that they don't share it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
