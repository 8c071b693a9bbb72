/*
 * Exposes a managed IndicateListenerGetPropertyTimeCb to native code through NativeDelegate.
 * NativeCallback rebuilds the Listener, ListenerServer and ListenerIndicator, converts and frees
 * the property string, and calls the managed delegate. GetManagedDelegate returns the managed
 * delegate behind a native one built here.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate void IndicateListenerGetPropertyTimeCbNative (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, IntPtr propertydata, IntPtr data);

internal class IndicateListenerGetPropertyTimeCbWrapper {

	public IndicateListenerGetPropertyTimeCbWrapper (IndicateListenerGetPropertyTimeCb managed)
	{
		this.managed = managed;
		if (managed != null)
			NativeDelegate = new IndicateListenerGetPropertyTimeCbNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateListenerGetPropertyTimeCbNative NativeDelegate;
	IndicateListenerGetPropertyTimeCb managed;

	public void NativeCallback (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, IntPtr propertydata, IntPtr data)
	{
		try {
			// Zero pointers for server or indicator become null; propertydata reaches the managed
			// delegate as the same raw pointer.
			managed (GLib.Object.GetObject (listener) as Listener, server == IntPtr.Zero ? null : (ListenerServer) GLib.Opaque.GetOpaque (server, typeof (ListenerServer), false), indicator == IntPtr.Zero ? null : (ListenerIndicator) GLib.Opaque.GetOpaque (indicator, typeof (ListenerIndicator), false), GLib.Marshaller.PtrToStringGFree(property), propertydata);
			if (release_on_call)
				gch.Free ();
		} catch (Exception e) {
			// Exceptions are reported through the ExceptionManager and stay on the managed side.
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
		}
	}

	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateListenerGetPropertyTimeCb GetManagedDelegate (IndicateListenerGetPropertyTimeCbNative native)
	{
		if (native == null)
			return null;
		// Target is this wrapper type because NativeDelegate is bound to NativeCallback on the
		// instance.
		IndicateListenerGetPropertyTimeCbWrapper wrapper = (IndicateListenerGetPropertyTimeCbWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
