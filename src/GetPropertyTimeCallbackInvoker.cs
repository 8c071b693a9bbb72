/*
 * Bridges a native time-property callback to Indicate.GetPropertyTimeCallback. The three wrappers
 * become handles, with null becoming IntPtr.Zero, and the property name becomes a GLib string.
 */
namespace IndicateSharp {

	using System;

	internal class GetPropertyTimeCallbackInvoker {

		GetPropertyTimeCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetPropertyTimeCallbackInvoker (GetPropertyTimeCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetPropertyTimeCallbackInvoker (GetPropertyTimeCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetPropertyTimeCallbackInvoker (GetPropertyTimeCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Finalization returns the user data through the notify, and only when a notify was
		/// provided.
		/// </summary>
		~GetPropertyTimeCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetPropertyTimeCallback Handler {
			get {
				return new Indicate.GetPropertyTimeCallback (InvokeNative);
			}
		}

		/// <summary>
		/// propertydata is already a raw pointer, so it is handed to native_cb unchanged with no
		/// copy or free.
		/// </summary>
		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, Indicate.ListenerIndicator indicator, string property, IntPtr propertydata)
		{
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
		}
	}
}
