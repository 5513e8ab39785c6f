using Xunit;

// The main window and its views are Windows Forms objects: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
