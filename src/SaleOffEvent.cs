/*
 * Event carrying sale prices for green, super and bat items plus a time value; its properties can
 * be set publicly.
 */
using UnityEngine;

public class SaleOffEvent :GameEvent {

	public SaleOffEvent(int priceGreen,int priceSuper, int priceBat, int time)
	{
		PriceGreen = priceGreen;
		PriceSuper = priceSuper;
		PriceBat = priceBat;
		Time = time;
	}

	public int PriceGreen{ get; set; }
	public int PriceSuper{ get ;set; }
	public int PriceBat{ get; set; }
	public int Time{get;set;}
}
