/*
 * Lists body states with the values Idle 0, Running 1, Jumping 2.
 */
using UnityEngine;

public enum SpineBeginnerBodyState {
	Idle	= 0,
	Running,
	Jumping,
}
