/*
 * Event carrying a coin amount, stored in coins by ReciveCoins.
 */
using UnityEngine;

public class EventSubCoin : GameEvent {

	public int coins;
	
	public void ReciveCoins( int coin ){
		coins= coin;
	}
}
