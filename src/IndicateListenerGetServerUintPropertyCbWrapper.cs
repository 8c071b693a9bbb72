/*
 * Exposes a managed IndicateListenerGetServerUintPropertyCb to native code through NativeDelegate.
 * NativeCallback maps the listener and server pointers back to managed objects. It then calls the
 * managed delegate with the value unchanged.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate void IndicateListenerGetServerUintPropertyCbNative (IntPtr listener, IntPtr server, uint value, IntPtr data);

internal class IndicateListenerGetServerUintPropertyCbWrapper {

	public IndicateListenerGetServerUintPropertyCbWrapper (IndicateListenerGetServerUintPropertyCb managed)
	{
		this.managed = managed;
		// NativeDelegate stays null for a null managed delegate.
		if (managed != null)
			NativeDelegate = new IndicateListenerGetServerUintPropertyCbNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateListenerGetServerUintPropertyCbNative NativeDelegate;
	IndicateListenerGetServerUintPropertyCb managed;

	public void NativeCallback (IntPtr listener, IntPtr server, uint value, IntPtr data)
	{
		try {
			// A zero server pointer becomes null; GetOpaque with false does not take ownership of
			// it.
			managed (GLib.Object.GetObject (listener) as Listener, server == IntPtr.Zero ? null : (ListenerServer) GLib.Opaque.GetOpaque (server, typeof (ListenerServer), false), value);
			if (release_on_call)
				gch.Free ();
		} catch (Exception e) {
			// Exceptions are reported through the ExceptionManager and do not cross into native
			// code.
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
		}
	}

	/// <summary>
	/// The handle keeps this wrapper from being collected until the first call frees it.
	/// </summary>
	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateListenerGetServerUintPropertyCb GetManagedDelegate (IndicateListenerGetServerUintPropertyCbNative native)
	{
		if (native == null)
			return null;
		IndicateListenerGetServerUintPropertyCbWrapper wrapper = (IndicateListenerGetServerUintPropertyCbWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
