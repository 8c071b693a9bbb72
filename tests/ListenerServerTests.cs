/*
 * Checks the callbacks that report one value about a listener's server: string values for four of
 * them, unsigned values for two. Each records its three arguments in got through a wrapper, Across
 * and an invoker, and got is compared with what Handler was given.
 */
namespace Indicate.Tests {

	using IndicateSharp;
	using Xunit;

	public class ListenerServerTests : Native {

		[Fact]
		public void TypeArrives ()
		{
			// got must hold the listener and server given to Handler, followed by the value, in
			// that order.
			new GetTypeCallbackInvoker (Across (new GetTypeCallbackWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, "message.im");
			Assert.Equal (new object[] { listener, server, "message.im" }, got);
		}

		[Fact]
		public void DesktopArrives ()
		{
			new GetDesktopCallbackInvoker (Across (new GetDesktopCallbackWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, "/usr/share/applications/chat.desktop");
			Assert.Equal (new object[] { listener, server, "/usr/share/applications/chat.desktop" }, got);
		}

		[Fact]
		public void MenuArrives ()
		{
			new GetMenuCallbackInvoker (Across (new GetMenuCallbackWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, "/menu");
			Assert.Equal (new object[] { listener, server, "/menu" }, got);
		}

		[Fact]
		public void CountArrives ()
		{
			// The literal 3u keeps the uint type; Equal would fail comparing a boxed int 3 with a
			// boxed uint 3.
			new GetCountCallbackInvoker (Across (new GetCountCallbackWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, 3u);
			Assert.Equal (new object[] { listener, server, 3u }, got);
		}

		[Fact]
		public void ServerPropertyArrives ()
		{
			// The IndicateListener server delegates mirror the Get ones and are checked with the
			// same values.
			new IndicateListenerGetServerPropertyCbInvoker (Across (new IndicateListenerGetServerPropertyCbWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, "message.im");
			Assert.Equal (new object[] { listener, server, "message.im" }, got);
		}

		[Fact]
		public void ServerUintPropertyArrives ()
		{
			new IndicateListenerGetServerUintPropertyCbInvoker (Across (new IndicateListenerGetServerUintPropertyCbWrapper ((l, s, v) => Got (l, s, v)).NativeDelegate)).Handler (listener, server, 3u);
			Assert.Equal (new object[] { listener, server, 3u }, got);
		}
	}
}
