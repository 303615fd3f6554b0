using System;
using System.Collections.Generic;

/// <summary>
/// Plain C# singleton, like GameManager. TriggerEvent calls the listeners of the event's exact type.
/// </summary>
public class EventManager
{
	public delegate void EventDelegate<T>(T e) where T : GameEvent;

	private static EventManager instance;
	private Dictionary<Type, EventDelegate<GameEvent>> delegates = new Dictionary<Type, EventDelegate<GameEvent>>();
	// Each listener's wrapper, so that RemoveListener takes out the one AddListener put in.
	private Dictionary<Delegate, EventDelegate<GameEvent>> lookup = new Dictionary<Delegate, EventDelegate<GameEvent>>();

	public static EventManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EventManager();
			}
			return instance;
		}
	}

	public void AddListener<T>(EventDelegate<T> del) where T : GameEvent
	{
		EventDelegate<GameEvent> wrapper = e => del((T)e);
		lookup[del] = wrapper;
		EventDelegate<GameEvent> current;
		delegates.TryGetValue(typeof(T), out current);
		delegates[typeof(T)] = current + wrapper;
	}

	public void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent
	{
		EventDelegate<GameEvent> wrapper;
		if (lookup.TryGetValue(del, out wrapper))
		{
			lookup.Remove(del);
			delegates[typeof(T)] -= wrapper;
		}
	}

	public void TriggerEvent(GameEvent e)
	{
		EventDelegate<GameEvent> listeners;
		if (delegates.TryGetValue(e.GetType(), out listeners) && listeners != null)
			listeners(e);
	}
}
