/*
 * Lets a native boolean-property callback be invoked as an Indicate.GetPropertyBoolCallback. Each
 * call passes the listener, server and indicator as handles, with null becoming IntPtr.Zero, along
 * with the property name, the bool value and the stored user data.
 */
namespace IndicateSharp {

	using System;

	internal class GetPropertyBoolCallbackInvoker {

		GetPropertyBoolCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetPropertyBoolCallbackInvoker (GetPropertyBoolCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetPropertyBoolCallbackInvoker (GetPropertyBoolCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetPropertyBoolCallbackInvoker (GetPropertyBoolCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Only an invoker built with a notify gives its user data back on finalization.
		/// </summary>
		~GetPropertyBoolCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetPropertyBoolCallback Handler {
			get {
				return new Indicate.GetPropertyBoolCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, Indicate.ListenerIndicator indicator, string property, bool propertydata)
		{
			// Only the property name is turned into a GLib string here, while the bool travels by
			// value.
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
		}
	}
}
