/*
 * Exposes a managed IndicateListenerGetPropertyCb to native code through NativeDelegate.
 * NativeCallback turns the incoming pointers back into Listener, ListenerServer, ListenerIndicator
 * and strings, then calls the managed delegate. GetManagedDelegate gets the managed delegate back
 * from a native one built here.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate void IndicateListenerGetPropertyCbNative (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, IntPtr propertydata, IntPtr data);

internal class IndicateListenerGetPropertyCbWrapper {

	public IndicateListenerGetPropertyCbWrapper (IndicateListenerGetPropertyCb managed)
	{
		this.managed = managed;
		if (managed != null)
			NativeDelegate = new IndicateListenerGetPropertyCbNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateListenerGetPropertyCbNative NativeDelegate;
	IndicateListenerGetPropertyCb managed;

	public void NativeCallback (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, IntPtr propertydata, IntPtr data)
	{
		try {
			// Zero server or indicator pointers become null, and GetOpaque with false does not
			// take ownership. The property string is freed after conversion, while propertydata is
			// only read.
			managed (GLib.Object.GetObject (listener) as Listener, server == IntPtr.Zero ? null : (ListenerServer) GLib.Opaque.GetOpaque (server, typeof (ListenerServer), false), indicator == IntPtr.Zero ? null : (ListenerIndicator) GLib.Opaque.GetOpaque (indicator, typeof (ListenerIndicator), false), GLib.Marshaller.PtrToStringGFree(property), GLib.Marshaller.Utf8PtrToString (propertydata));
			if (release_on_call)
				gch.Free ();
		} catch (Exception e) {
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
		}
	}

	/// <summary>
	/// The GCHandle keeps this wrapper, and with it NativeDelegate, from being collected until
	/// NativeCallback has run and freed the handle.
	/// </summary>
	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateListenerGetPropertyCb GetManagedDelegate (IndicateListenerGetPropertyCbNative native)
	{
		if (native == null)
			return null;
		// Target is the wrapper because NativeDelegate is bound to the instance method
		// NativeCallback.
		IndicateListenerGetPropertyCbWrapper wrapper = (IndicateListenerGetPropertyCbWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
