/*
 * Checks the slot callbacks, whose handlers answer a value back to the native caller. The bool
 * slots must pass their answer through and turn a thrown exception into false plus a report; the
 * property list slot must hand back the array's handle.
 */
namespace Indicate.Tests {

	using System;
	using System.Linq;
	using IndicateSharp;
	using Xunit;

	public class SlotTests : Native {

		readonly Server owner = new Server (NewObject ());

		/// <summary>
		/// Both true and false run, so a handler whose answer was lost and replaced by one fixed
		/// value would fail one case.
		/// </summary>
		[Theory]
		[InlineData (true)]
		[InlineData (false)]
		public void IndicatorListAnswerReachesCaller (bool answer)
		{
			bool result = new IndicateServerGetIndicatorListSlotTInvoker (Across (new IndicateServerGetIndicatorListSlotTWrapper ((s, list) => { Got (s, list); return answer; }).NativeDelegate)).Handler (owner, new IntPtr (0x4000));
			Assert.Equal (answer, result);
			Assert.Equal (new object[] { owner, new IntPtr (0x4000) }, got);
		}

		[Theory]
		[InlineData (true)]
		[InlineData (false)]
		public void IndicatorPropertiesAnswerReachesCaller (bool answer)
		{
			bool result = new IndicateServerGetIndicatorPropertiesSlotTInvoker (Across (new IndicateServerGetIndicatorPropertiesSlotTWrapper ((s, id, properties) => { Got (s, id, properties); return answer; }).NativeDelegate)).Handler (owner, 5u, "sender");
			Assert.Equal (answer, result);
			Assert.Equal (new object[] { owner, 5u, "sender" }, got);
		}

		[Fact]
		public void ThrowingHandlerAnswersFalse ()
		{
			var error = new InvalidOperationException ();
			bool list = true, properties = true;
			var raised = Raised (() => {
				// Each Handler returns false once its handler throws; both flags start true so
				// that the false is seen to come from Handler.
				list = new IndicateServerGetIndicatorListSlotTInvoker (Across (new IndicateServerGetIndicatorListSlotTWrapper ((s, l) => throw error).NativeDelegate)).Handler (owner, IntPtr.Zero);
				properties = new IndicateServerGetIndicatorPropertiesSlotTInvoker (Across (new IndicateServerGetIndicatorPropertiesSlotTWrapper ((s, id, p) => throw error).NativeDelegate)).Handler (owner, 5u, "sender");
			});
			Assert.False (list);
			Assert.False (properties);
			// Both exceptions are reported, in call order, instead of being thrown out of the
			// action given to Raised.
			Assert.Equal (new object[] { error, error }, raised.Select (args => args.ExceptionObject));
		}

		[Fact]
		public void PropertyListHandleReachesCaller ()
		{
			var indicator = new Indicator (NewObject ());
			var array = new GLib.PtrArray (typeof (object), false, false);
			var listed = new IndicateIndicatorListPropertiesSlotTInvoker (Across (new IndicateIndicatorListPropertiesSlotTWrapper (i => { Got (i); return array; }).NativeDelegate)).Handler (indicator);
			// Handles are compared, not instances, since the returned object need not be the same
			// PtrArray.
			Assert.Equal (array.Handle, listed.Handle);
			Assert.Same (indicator, got [0]);
			// A handler returning null reaches the caller as a handle of zero.
			Assert.Equal (IntPtr.Zero, new IndicateIndicatorListPropertiesSlotTInvoker (Across (new IndicateIndicatorListPropertiesSlotTWrapper (i => null).NativeDelegate)).Handler (indicator).Handle);
		}
	}
}
