/*
 * Bridges a native integer-property callback to Indicate.GetPropertyIntCallback. The listener,
 * server and indicator are passed as handles, with null becoming IntPtr.Zero, and are followed by
 * the property name as a GLib string, the int value and the stored user data.
 */
namespace IndicateSharp {

	using System;

	internal class GetPropertyIntCallbackInvoker {

		GetPropertyIntCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetPropertyIntCallbackInvoker (GetPropertyIntCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetPropertyIntCallbackInvoker (GetPropertyIntCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetPropertyIntCallbackInvoker (GetPropertyIntCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Skipped when no notify was given. Otherwise the user data is handed to it once, when the
		/// invoker is finalized.
		/// </summary>
		~GetPropertyIntCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetPropertyIntCallback Handler {
			get {
				return new Indicate.GetPropertyIntCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, Indicate.ListenerIndicator indicator, string property, int propertydata)
		{
			// The int goes through unchanged, and only the property name needs marshalling.
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
		}
	}
}
