/*
 * Marker event with no fields; BtnSuperGift handles it in OnSetPanel.
 */
using UnityEngine;

public class EventSetPanel : GameEvent {
}
