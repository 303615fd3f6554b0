/// <summary>
/// Marker event with no fields; its type alone identifies it to listeners.
/// </summary>
public class BuySuccessCombo3Skin : GameEvent {

}
