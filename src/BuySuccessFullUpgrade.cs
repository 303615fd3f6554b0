/*
 * Marker event with no fields; listeners react to its type alone.
 */
using UnityEngine;

public class BuySuccessFullUpgrade : GameEvent {

}
