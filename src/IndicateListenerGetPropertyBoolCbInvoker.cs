/*
 * Adapts a native listener boolean-property callback into an
 * Indicate.IndicateListenerGetPropertyBoolCb. On each call the listener, server and indicator are
 * passed as handles, with null becoming IntPtr.Zero, followed by the property name converted to a
 * GLib string, the bool by value and the user data pointer kept since construction.
 */
namespace IndicateSharp {

	using System;

	internal class IndicateListenerGetPropertyBoolCbInvoker {

		IndicateListenerGetPropertyBoolCbNative native_cb;
		IntPtr __data;
		GLib.DestroyNotify __notify;

		internal IndicateListenerGetPropertyBoolCbInvoker (IndicateListenerGetPropertyBoolCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

		internal IndicateListenerGetPropertyBoolCbInvoker (IndicateListenerGetPropertyBoolCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

		internal IndicateListenerGetPropertyBoolCbInvoker (IndicateListenerGetPropertyBoolCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
		{
			this.native_cb = native_cb;
			__data = data;
			__notify = notify;
		}

		/// <summary>
		/// Runs the notify on the user data at finalization, but only when the three-argument
		/// constructor supplied one.
		/// </summary>
		~IndicateListenerGetPropertyBoolCbInvoker ()
		{
			if (__notify == null)
				return;
			__notify (__data);
		}

		internal Indicate.IndicateListenerGetPropertyBoolCb Handler {
			get {
				return new Indicate.IndicateListenerGetPropertyBoolCb (InvokeNative);
			}
		}

		void InvokeNative (Indicate.Listener listener, Indicate.ListenerServer server, Indicate.ListenerIndicator indicator, string property, bool propertydata)
		{
			// Argument order matches the native delegate: the three handles, the property name,
			// the bool, then the user data.
			native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
		}
	}
}
