namespace Indicate.Tests {

	using System;
	using IndicateSharp;
	using Xunit;

	public class ListenerPropertyTests {

		[Fact]
		public void StringPropertyArrives ()
		{
			var listener = new Listener (Native.NewObject ());
			var server = new ListenerServer (new IntPtr (0x1000));
			var indicator = new ListenerIndicator (new IntPtr (0x2000));
			object[] got = null;
			var wrapper = new GetPropertyCallbackWrapper ((l, s, i, p, v) => got = new object[] { l, s.Handle, i.Handle, p, v });

			new GetPropertyCallbackInvoker (Native.Across (wrapper.NativeDelegate)).Handler (listener, server, indicator, "sender", "Bob");

			Assert.Equal (new object[] { listener, server.Handle, indicator.Handle, "sender", "Bob" }, got);
		}
	}
}
