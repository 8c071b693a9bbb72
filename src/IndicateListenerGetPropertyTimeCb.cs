/*
 * Declares a handler given listener, server, indicator, a property name and a raw pointer.
 */
namespace Indicate {

	using System;

	public delegate void IndicateListenerGetPropertyTimeCb (Listener listener, ListenerServer server, ListenerIndicator indicator, string property, IntPtr propertydata);
}
