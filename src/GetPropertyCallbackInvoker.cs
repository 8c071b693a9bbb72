/*
 * Presents a native string-property callback as an Indicate.GetPropertyCallback. Each call
 * converts the three wrapper objects to handles, with null becoming IntPtr.Zero, copies both the
 * property name and its value to native strings, and forwards the user data pointer held since
 * construction.
 */
namespace IndicateSharp {

	using System;

	internal class GetPropertyCallbackInvoker {

		GetPropertyCallbackNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal GetPropertyCallbackInvoker (GetPropertyCallbackNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal GetPropertyCallbackInvoker (GetPropertyCallbackNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal GetPropertyCallbackInvoker (GetPropertyCallbackNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Hands the user data to the notify at finalization, and only when a notify was supplied.
		/// </summary>
		~GetPropertyCallbackInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.GetPropertyCallback Handler {
			get {
				return new Indicate.GetPropertyCallback (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, Indicate.ListenerIndicator indicator, string property, string propertydata)
		{
			// This copy of the property value is freed straight after the native call, so the
			// callee may read it but not keep it.
			IntPtr native_propertydata = GLib.Marshaller.StringToPtrGStrdup (propertydata);
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), native_propertydata, __data);
			GLib.Marshaller.Free (native_propertydata);
		}
	}
}
