/*
 * Declares an empty GameEvent subclass that adds no members or behaviour.
 */
using UnityEngine;

public class EventCoinShop : GameEvent
{
	
}
