// The predicates share static instances of their clause classes, whose continuation each call
// sets, so one goal runs at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
