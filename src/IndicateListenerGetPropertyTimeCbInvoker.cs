/*
 * Lets managed code call a native time get-property callback through an
 * IndicateListenerGetPropertyTimeCb. InvokeNative turns managed objects into handles, with zero
 * for null, and copies the property name into GLib memory. It passes the time value through as a
 * raw pointer, along with the stored user data.
 */
namespace IndicateSharp {
	using Indicate;
	using System;
	using GLib;

internal class IndicateListenerGetPropertyTimeCbInvoker {

	private IndicateListenerGetPropertyTimeCbNative native_cb;
	private IntPtr __data;
	private GLib.DestroyNotify __notify;

	/// <summary>
	/// A supplied notify releases __data when the invoker is collected.
	/// </summary>
	~IndicateListenerGetPropertyTimeCbInvoker ()
	{
		if (__notify == null)
			return;
		__notify (__data);
	}

	internal IndicateListenerGetPropertyTimeCbInvoker (IndicateListenerGetPropertyTimeCbNative native_cb) : this (native_cb, IntPtr.Zero, null) {}

	internal IndicateListenerGetPropertyTimeCbInvoker (IndicateListenerGetPropertyTimeCbNative native_cb, IntPtr data) : this (native_cb, data, null) {}

	internal IndicateListenerGetPropertyTimeCbInvoker (IndicateListenerGetPropertyTimeCbNative native_cb, IntPtr data, GLib.DestroyNotify notify)
	{
		this.native_cb = native_cb;
		__data = data;
		__notify = notify;
	}

	internal IndicateListenerGetPropertyTimeCb Handler {
		get {
			return new IndicateListenerGetPropertyTimeCb (InvokeNative);
		}
	}

	private void InvokeNative (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, IntPtr propertydata)
	{
		// propertydata is an opaque pointer and is forwarded without any conversion.
		native_cb ((listener == null) ? IntPtr.Zero : listener.Handle, (server == null) ? IntPtr.Zero : server.Handle, (indicator == null) ? IntPtr.Zero : indicator.Handle, GLib.Marshaller.StringToPtrGStrdup (property), propertydata, __data);
	}
}
}
