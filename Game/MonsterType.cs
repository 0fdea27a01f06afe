/// <summary>
/// Marks a monster as either an ordinary one or a Boss.
/// </summary>
public enum MonsterType
{
	Normal,
	Boss
}
