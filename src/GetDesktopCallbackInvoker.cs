/*
 * Wraps a native desktop callback as an Indicate.GetDesktopCallback. It converts the listener and
 * server to handles, with null becoming IntPtr.Zero, and forwards the stored user data pointer.
 */
namespace IndicateSharp {

	using System;

	internal class GetDesktopCallbackInvoker {

		GetDesktopCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetDesktopCallbackInvoker (GetDesktopCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetDesktopCallbackInvoker (GetDesktopCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetDesktopCallbackInvoker (GetDesktopCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		~GetDesktopCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		/// <summary>
		/// Each read creates a new delegate bound to this invoker, so the invoker and its pending
		/// notify stay alive while any such delegate is held.
		/// </summary>
		internal Indicate.GetDesktopCallback Handler {
			get {
				return new Indicate.GetDesktopCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, string value)
		{
			// The value is copied into GLib-allocated memory only for the duration of the native
			// call and freed right after it returns, so the native side must not keep the pointer.
			IntPtr native_value = GLib.Marshaller.StringToPtrGStrdup (value);
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, native_value, __data);
			GLib.Marshaller.Free (native_value);
		}
	}
}
