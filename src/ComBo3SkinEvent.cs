/*
 * Event carrying a three-skin combo price and a time value, set once.
 */
using UnityEngine;

public class ComBo3SkinEvent : GameEvent {

	public ComBo3SkinEvent(int price,int time)
	{
		PriceSkin = price;
		Time = time;
	}
	public int PriceSkin { get; private set; }
	public int Time { get; private set; }
}
