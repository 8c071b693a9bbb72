namespace Indicate.Tests {

	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Plays the native library's part: makes plain GObjects and hands delegates across as
	/// function pointers.
	/// </summary>
	static class Native {

		[DllImport ("libgobject-2.0.so.0")]
		static extern IntPtr g_object_new (IntPtr type, IntPtr end);

		// G_TYPE_OBJECT
		internal static IntPtr NewObject ()
		{
			return g_object_new ((IntPtr) (20 << 2), IntPtr.Zero);
		}

		internal static T Across<T> (T native)
		{
			return Marshal.GetDelegateForFunctionPointer<T> (Marshal.GetFunctionPointerForDelegate (native));
		}
	}
}
