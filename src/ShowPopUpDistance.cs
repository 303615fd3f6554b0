/*
 * Event carrying a run distance, stored in totalMetRun by TotalMetRuned.
 */
using UnityEngine;

public class ShowPopUpDistance : GameEvent {

	public int totalMetRun;
	public void TotalMetRuned( int met){
        totalMetRun = met;
	}
}
