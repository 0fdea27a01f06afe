/// <summary>
/// Returning false stops the event from reaching the handlers after this one.
/// </summary>
public delegate bool EventHandler(GameEvent evt);
