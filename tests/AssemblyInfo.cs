// The tests share GLib.ExceptionManager's handlers and the garbage collector.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]
