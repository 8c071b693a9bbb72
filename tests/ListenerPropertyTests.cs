/*
 * Checks that each listener property callback carries all five arguments across a native function
 * pointer unchanged. Every test wraps a lambda that records its arguments in got, crosses the
 * wrapper's native delegate with Across, calls it through the matching invoker, and compares got
 * with what it passed.
 */
namespace Indicate.Tests {

	using System;
	using IndicateSharp;
	using Xunit;

	public class ListenerPropertyTests : Native {

		[Fact]
		public void StringPropertyArrives ()
		{
			// The array compare checks both order and value of all five arguments, so a swapped
			// property and value would fail.
			new GetPropertyCallbackInvoker (Across (new GetPropertyCallbackWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "sender", "Bob");
			Assert.Equal (new object[] { listener, server, indicator, "sender", "Bob" }, got);
		}

		[Fact]
		public void IntPropertyArrives ()
		{
			// A negative value, -7, shows the int keeps its sign on the way across.
			new GetPropertyIntCallbackInvoker (Across (new GetPropertyIntCallbackWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "count", -7);
			Assert.Equal (new object[] { listener, server, indicator, "count", -7 }, got);
		}

		[Fact]
		public void BoolPropertyArrives ()
		{
			// The value true must still be true after the bool crosses as a native value.
			new GetPropertyBoolCallbackInvoker (Across (new GetPropertyBoolCallbackWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "draw-attention", true);
			Assert.Equal (new object[] { listener, server, indicator, "draw-attention", true }, got);
		}

		[Fact]
		public void TimePropertyArrives ()
		{
			// The time arrives as a raw pointer, so only its address, 0x3000, is compared, not
			// anything it points to.
			new GetPropertyTimeCallbackInvoker (Across (new GetPropertyTimeCallbackWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "time", new IntPtr (0x3000));
			Assert.Equal (new object[] { listener, server, indicator, "time", new IntPtr (0x3000) }, got);
		}

		[Fact]
		public void ListenerStringPropertyArrives ()
		{
			// The IndicateListener callbacks share these signatures but have their own wrappers
			// and invokers, so each is checked again.
			new IndicateListenerGetPropertyCbInvoker (Across (new IndicateListenerGetPropertyCbWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "sender", "Bob");
			Assert.Equal (new object[] { listener, server, indicator, "sender", "Bob" }, got);
		}

		[Fact]
		public void ListenerIntPropertyArrives ()
		{
			new IndicateListenerGetPropertyIntCbInvoker (Across (new IndicateListenerGetPropertyIntCbWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "count", -7);
			Assert.Equal (new object[] { listener, server, indicator, "count", -7 }, got);
		}

		[Fact]
		public void ListenerBoolPropertyArrives ()
		{
			new IndicateListenerGetPropertyBoolCbInvoker (Across (new IndicateListenerGetPropertyBoolCbWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "draw-attention", true);
			Assert.Equal (new object[] { listener, server, indicator, "draw-attention", true }, got);
		}

		[Fact]
		public void ListenerTimePropertyArrives ()
		{
			new IndicateListenerGetPropertyTimeCbInvoker (Across (new IndicateListenerGetPropertyTimeCbWrapper ((l, s, i, p, v) => Got (l, s, i, p, v)).NativeDelegate)).Handler (listener, server, indicator, "time", new IntPtr (0x3000));
			Assert.Equal (new object[] { listener, server, indicator, "time", new IntPtr (0x3000) }, got);
		}
	}
}
