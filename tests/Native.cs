namespace Indicate.Tests {

	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Plays the native library's part: makes the native objects, and hands a wrapper's delegate
	/// across as a function pointer that the test calls back through an invoker.
	/// </summary>
	public abstract class Native {

		[DllImport ("libgobject-2.0.so.0")]
		static extern IntPtr g_object_new (IntPtr type, IntPtr end);

		// A plain GObject (G_TYPE_OBJECT).
		protected static IntPtr NewObject ()
		{
			return g_object_new (GLib.GType.Object.Val, IntPtr.Zero);
		}

		protected static T Across<T> (T native)
		{
			return Marshal.GetDelegateForFunctionPointer<T> (Marshal.GetFunctionPointerForDelegate (native));
		}

		// Runs the action and gives back what it raised through GLib.ExceptionManager.
		protected static List<GLib.UnhandledExceptionArgs> Raised (Action action)
		{
			var raised = new List<GLib.UnhandledExceptionArgs> ();
			GLib.UnhandledExceptionHandler handler = args => raised.Add (args);
			GLib.ExceptionManager.UnhandledException += handler;
			try {
				action ();
			} finally {
				GLib.ExceptionManager.UnhandledException -= handler;
			}
			return raised;
		}

		// Two rounds of finalizers: an invoker's finalizer runs first, then that of the delegate it held.
		protected static void Collect ()
		{
			for (int round = 0; round < 2; round++) {
				GC.Collect ();
				GC.WaitForPendingFinalizers ();
			}
			GC.Collect ();
		}

		protected readonly Listener listener = new Listener (NewObject ());
		protected readonly ListenerServer server = new ListenerServer (new IntPtr (0x1000));
		protected readonly ListenerIndicator indicator = new ListenerIndicator (new IntPtr (0x2000));
		protected object[] got;

		protected void Got (params object[] args)
		{
			got = args;
		}
	}
}
