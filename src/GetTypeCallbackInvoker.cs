/*
 * Wraps a native type callback as an Indicate.GetTypeCallback. Each call maps the listener and
 * server to handles, with null becoming IntPtr.Zero, and duplicates the string value into GLib
 * memory for the native call. It also forwards the user data pointer stored at construction.
 */
namespace IndicateSharp {

	using System;

	internal class GetTypeCallbackInvoker {

		GetTypeCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetTypeCallbackInvoker (GetTypeCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetTypeCallbackInvoker (GetTypeCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetTypeCallbackInvoker (GetTypeCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Invokers made without a notify do nothing here. Others pass their user data to it once,
		/// when finalized.
		/// </summary>
		~GetTypeCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetTypeCallback Handler {
			get {
				return new Indicate.GetTypeCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, string value)
		{
			// The duplicated string lives only until Free below, after native_cb has returned.
			IntPtr native_value = GLib.Marshaller.StringToPtrGStrdup (value);
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, native_value, __data);
			GLib.Marshaller.Free (native_value);
		}
	}
}
