/// <summary>
/// Void callback type with no parameters; handlers receive no data about the lift.
/// </summary>
public delegate void FingerLiftedEventHandler();
