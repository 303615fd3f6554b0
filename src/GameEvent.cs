/*
 * Declares an empty class with no members of its own.
 */
using UnityEngine;

public class GameEvent {
}
