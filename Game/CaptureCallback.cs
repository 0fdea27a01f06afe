/// <summary>
/// Receives true when the capture succeeded and false otherwise.
/// </summary>
public delegate void CaptureCallback(bool captured);
