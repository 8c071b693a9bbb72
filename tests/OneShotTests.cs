/*
 * Checks how long a wrapper lives once only its function pointer is held, and that
 * GetManagedDelegate maps a crossed native delegate back to the managed one.
 */
namespace Indicate.Tests {

	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using IndicateSharp;
	using Xunit;

	public class OneShotTests : Native {

		[Fact]
		public void PersistUntilCalledKeepsWrapperUntilFirstCall ()
		{
			WeakReference weak;
			IntPtr function = HandOver (out weak);
			Collect ();
			// PersistUntilCalled holds the wrapper, so it survives Collect while only the pointer
			// refers to it.
			Assert.True (weak.IsAlive);
			Call (function);
			Collect ();
			// After the one call it is let go, and the next Collect reclaims it.
			Assert.False (weak.IsAlive);
		}

		/// <summary>
		/// NoInlining keeps the wrapper local out of the test's frame, so that frame cannot keep it
		/// alive.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr HandOver (out WeakReference weak)
		{
			var wrapper = new GetCountCallbackWrapper ((l, s, v) => {});
			wrapper.PersistUntilCalled ();
			weak = new WeakReference (wrapper);
			return Marshal.GetFunctionPointerForDelegate (wrapper.NativeDelegate);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void Call (IntPtr function)
		{
			new GetCountCallbackInvoker (Marshal.GetDelegateForFunctionPointer<GetCountCallbackNative> (function)).Handler (null, null, 1u);
		}

		[Fact]
		public void GetManagedDelegateGivesBackTheManagedDelegate ()
		{
			GetCountCallback managed = (l, s, v) => {};
			var wrapper = new GetCountCallbackWrapper (managed);
			Assert.Same (managed, GetCountCallbackWrapper.GetManagedDelegate (Across (wrapper.NativeDelegate)));
			// A null native delegate gives back null.
			Assert.Null (GetCountCallbackWrapper.GetManagedDelegate (null));
		}
	}
}
