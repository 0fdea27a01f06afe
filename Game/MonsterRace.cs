/// <summary>
/// Classifies a monster as one of two races, Human or Beast.
/// </summary>
public enum MonsterRace
{
	Human,
	Beast
}
