/*
 * Keeps one static multicast delegate per Events value: Subscribe appends, so a handler added
 * twice runs twice per Publish, in subscription order; Clear forgets all.
 */
using System;
using System.Collections.Generic;

public enum Events {
	none,
	FoodModeOn,
	FoodModeOff,
}

public static class EventRouter {
	static Dictionary<Events, Action<Events>> handlers = new Dictionary<Events, Action<Events>>();

	public static void Subscribe(Events evt, Action<Events> handler) {
		Action<Events> existing;
		handlers.TryGetValue(evt, out existing);
		handlers[evt] = existing + handler;
	}

	public static void Unsubscribe(Events evt, Action<Events> handler) {
		Action<Events> existing;
		if (handlers.TryGetValue(evt, out existing)) {
			// Removing the last handler stores null, which Publish skips.
			handlers[evt] = existing - handler;
		}
	}

	public static void Publish(Events evt) {
		Action<Events> existing;
		if (handlers.TryGetValue(evt, out existing) && existing != null) {
			existing(evt);
		}
	}

	public static void Clear() {
		handlers.Clear();
	}
}
