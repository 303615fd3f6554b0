/*
 * Marker event with no fields, distinguished by its type alone.
 */
using UnityEngine;

public class GetCoinRewardDone : GameEvent {
}
