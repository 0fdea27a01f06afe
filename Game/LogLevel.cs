/// <summary>
/// Three log severities, numbered 0 for a plain message up to 2 for an error.
/// </summary>
public enum LogLevel
{
	MESSAGE,
	WARNNING,
	ERROR
}
