/// <summary>
/// Void callback type with no parameters; handlers receive no data about the touch.
/// </summary>
public delegate void FingerTouchedEventHandler();
