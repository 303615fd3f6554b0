/*
 * Event for a one-skin combo offer holding a skin id, three prices and a time value, all set only
 * through the constructor.
 */
using UnityEngine;

public class Combo1SkinEvent : GameEvent  {
	
	public Combo1SkinEvent(int id,int priceGreen,int priceSuper, int priceBat, int time)
	{
		IdSkin = id;
		PriceGreen = priceGreen;
		PriceSuper = priceSuper;
		PriceBat = priceBat;
		Time = time;
	}
	public int IdSkin{ get; private set; }
	public int PriceGreen { get; private set; }
	public int PriceSuper{ get; private set; }
	public int PriceBat{ get; private set; }
	public int Time { get; private set; }
}
