/*
 * Checks the callbacks off their usual path: null objects, a handler that throws, and an invoker
 * dropped uncalled. Each call goes wrapper, Across, invoker, with results read from got or from
 * Raised.
 */
namespace Indicate.Tests {

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using IndicateSharp;
	using Xunit;

	public class ErrorPathTests : Native {

		[Fact]
		public void NullObjectsCrossAsZeroAndArriveAsNull ()
		{
			new GetPropertyCallbackInvoker (Across (new GetPropertyCallbackWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (null, null, null, "sender", "Bob");
			Assert.Equal (new object[] { null, null, null, "sender", "Bob" }, got);
		}

		[Fact]
		public void VoidCallbackExceptionIsReportedNotThrown ()
		{
			var error = new InvalidOperationException ();
			// Raised catches the report, and Single with Same below require exactly one, carrying
			// the very exception thrown.
			var raised = Raised (() => new GetCountCallbackInvoker (Across (new GetCountCallbackWrapper ((l, s, v) => throw error).NativeDelegate)).Handler (listener, server, 1u));
			Assert.Same (error, raised.Single ().ExceptionObject);
			Assert.False (raised [0].IsTerminating);
		}

		[Fact]
		public void FinalizedInvokerHandsDataToNotify ()
		{
			var released = new List<IntPtr> ();
			Drop (data => released.Add (data));
			Collect ();
			Assert.Equal (new[] { new IntPtr (0x5000) }, released);
		}

		/// <summary>
		/// NoInlining keeps the invoker unreachable once Drop returns, so Collect can finalize it
		/// and notify receives 0x5000.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static void Drop (GLib.DestroyNotify notify)
		{
			new GetCountCallbackInvoker (null, new IntPtr (0x5000), notify);
		}
	}
}
