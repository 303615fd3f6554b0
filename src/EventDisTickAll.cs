/// <summary>
/// Marker event with no fields, identified to listeners by its type alone.
/// </summary>
public class EventDisTickAll : GameEvent {
}
