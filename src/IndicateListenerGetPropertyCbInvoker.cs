/*
 * Lets managed code call a native get-property callback through an IndicateListenerGetPropertyCb.
 * Handler wraps InvokeNative, which works in three steps. It turns the listener, server and
 * indicator into their handles, with null becoming zero. It copies both strings into GLib memory.
 * It then calls native_cb with the user data given at construction.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateListenerGetPropertyCbInvoker {

	private IndicateListenerGetPropertyCbNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// When the invoker is collected, a supplied notify releases __data; with no notify nothing
	/// happens.
	/// </summary>
	~IndicateListenerGetPropertyCbInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateListenerGetPropertyCbInvoker (IndicateListenerGetPropertyCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateListenerGetPropertyCbInvoker (IndicateListenerGetPropertyCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateListenerGetPropertyCbInvoker (IndicateListenerGetPropertyCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateListenerGetPropertyCb Handler {
		get {
			return new IndicateListenerGetPropertyCb (InvokeNative);
		}
	}

	private void InvokeNative (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, string propertydata)
	{
		// propertydata is freed once native_cb returns, while the copied property string is not
		// freed here.
		IntPtr native_propertydata = GLib.Marshaller.StringToPtrGStrdup (propertydata);
		native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), native_propertydata, __data);
		GLib.Marshaller.Free (native_propertydata);
	}
}
}
