/*
 * Exposes a managed IndicateListenerGetPropertyIntCb to native code through NativeDelegate.
 * NativeCallback rebuilds the managed Listener, ListenerServer and ListenerIndicator, frees and
 * converts the property string, and calls the managed delegate with the integer as is.
 */
namespace IndicateSharp {

	using Indicate;
	using System;
	using System.Runtime.InteropServices;
	using GLib;

[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
internal delegate void IndicateListenerGetPropertyIntCbNative (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, int propertydata, IntPtr data);

internal class IndicateListenerGetPropertyIntCbWrapper {

	public IndicateListenerGetPropertyIntCbWrapper (IndicateListenerGetPropertyIntCb managed)
	{
		this.managed = managed;
		// NativeDelegate stays null for a null managed delegate.
		if (managed != null)
			NativeDelegate = new IndicateListenerGetPropertyIntCbNative (NativeCallback);
	}

	bool release_on_call = false;
	GCHandle gch;

	internal IndicateListenerGetPropertyIntCbNative NativeDelegate;
	IndicateListenerGetPropertyIntCb managed;

	public void NativeCallback (IntPtr listener, IntPtr server, IntPtr indicator, IntPtr property, int propertydata, IntPtr data)
	{
		try {
			managed (GLib.Object.GetObject (listener) as Listener, server == IntPtr.Zero ? null : (ListenerServer) GLib.Opaque.GetOpaque (server, typeof (ListenerServer), false), indicator == IntPtr.Zero ? null : (ListenerIndicator) GLib.Opaque.GetOpaque (indicator, typeof (ListenerIndicator), false), GLib.Marshaller.PtrToStringGFree(property), propertydata);
			if (release_on_call)
				gch.Free ();
		} catch (Exception e) {
			// Exceptions are reported through the ExceptionManager and do not reach the native
			// caller.
			GLib.ExceptionManager.RaiseUnhandledException (e, false);
		}
	}

	/// <summary>
	/// Call this before handing NativeDelegate to native code for a single call; the handle is
	/// released after that call.
	/// </summary>
	public void PersistUntilCalled ()
	{
		release_on_call = true;
		gch = GCHandle.Alloc (this);
	}
	public static IndicateListenerGetPropertyIntCb GetManagedDelegate (IndicateListenerGetPropertyIntCbNative native)
	{
		if (native == null)
			return null;
		IndicateListenerGetPropertyIntCbWrapper wrapper = (IndicateListenerGetPropertyIntCbWrapper) native.Target;
		if (wrapper == null)
			return null;
		return wrapper.managed;
	}
}
}
