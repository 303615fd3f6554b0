/*
 * Event carrying a coin amount and a distance, both set by the constructor.
 */
using UnityEngine;

public class ShowPopUpGift : GameEvent {

	public int coinRecive;
	public int totalMet;
	public ShowPopUpGift( int coins, int met){
		coinRecive = coins;
        totalMet = met;
	}
}
