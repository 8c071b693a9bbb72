namespace Indicate.Example {

	using System;
	using System.Runtime.InteropServices;
	using IndicateSharp;

	/// <summary>
	/// Plays the native library's part for a listener's property queries: each NAME VALUE pair is
	/// answered through a one-shot callback, handed over as a native function pointer.
	/// </summary>
	static class Example {

		[DllImport ("libgobject-2.0.so.0")]
		static extern IntPtr g_object_new (IntPtr type, IntPtr end);

		static int Main (string[] args)
		{
			if (args.Length == 0 || args.Length % 2 != 0) {
				Console.Error.WriteLine ("usage: Example NAME VALUE [NAME VALUE ...]");
				return 1;
			}
			// A plain GObject (G_TYPE_OBJECT) stands for the native listener.
			Listener listener = new Listener (g_object_new (GLib.GType.Object.Val, IntPtr.Zero));
			ListenerServer server = new ListenerServer (Marshal.AllocHGlobal (IntPtr.Size));
			for (int i = 0; i < args.Length; i += 2) {
				// The native listener indicator carries its id.
				IntPtr indicator = Marshal.AllocHGlobal (sizeof (int));
				Marshal.WriteInt32 (indicator, i / 2 + 1);

				GetPropertyCallbackWrapper wrapper = new GetPropertyCallbackWrapper (Print);
				wrapper.PersistUntilCalled ();
				IntPtr function = Marshal.GetFunctionPointerForDelegate (wrapper.NativeDelegate);

				GetPropertyCallbackNative native = (GetPropertyCallbackNative) Marshal.GetDelegateForFunctionPointer (function, typeof (GetPropertyCallbackNative));
				new GetPropertyCallbackInvoker (native).Handler (listener, server, new ListenerIndicator (indicator), args [i], args [i + 1]);
			}
			return 0;
		}

		static void Print (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, string value)
		{
			Console.WriteLine ("indicator {0}: {1} = {2}", Marshal.ReadInt32 (indicator.Handle), property, value);
		}
	}
}
