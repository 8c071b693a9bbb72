/*
 * Declares a handler given a server and a raw pointer, answering with a bool.
 */
namespace Indicate {

	using System;

	public delegate bool IndicateServerGetIndicatorListSlotT (Server server, IntPtr indicators);
}
