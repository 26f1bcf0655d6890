using System;
using System.Collections.Generic;

/// <summary>
/// Hands each game event to the listeners registered for its type.
/// </summary>
public class ListenerClass {

	static Dictionary<M3MEvents, Action<object>> listeners = new Dictionary<M3MEvents, Action<object>>();

	public static void addListenerTypeOf(M3MEvents type, Action<object> listener)
	{
		Action<object> registered;
		listeners.TryGetValue(type, out registered);
		listeners[type] = registered + listener;
	}

	public static void sendEventTypeOf(M3MEvents type, object data)
	{
		Action<object> registered;
		if (listeners.TryGetValue(type, out registered) && registered != null)
			registered(data);
	}
}
