/*
 * Exposes a native menu callback as an Indicate.GetMenuCallback. Each call turns the listener and
 * server into handles, with null becoming IntPtr.Zero, copies the string value to native memory,
 * and forwards the user data.
 */
namespace IndicateSharp {

	using System;

	internal class GetMenuCallbackInvoker {

		GetMenuCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetMenuCallbackInvoker (GetMenuCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetMenuCallbackInvoker (GetMenuCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetMenuCallbackInvoker (GetMenuCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// The user data is released through the notify only if one was supplied. The one- and
		/// two-argument constructors leave it null, so their finalizer returns at once.
		/// </summary>
		~GetMenuCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetMenuCallback Handler {
			get {
				return new Indicate.GetMenuCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, string value)
		{
			// The copied string is freed after native_cb returns, so it is valid only inside that
			// call.
			IntPtr native_value = GLib.Marshaller.StringToPtrGStrdup (value);
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, native_value, __data);
			GLib.Marshaller.Free (native_value);
		}
	}
}
