/// <summary>
/// Five monster ranks, numbered 0 for Normal up to 4 for Lengendary.
/// </summary>
public enum MonsterRank
{
	Normal,
	Rare, 
	Perfect, 
	Epic, 
	Lengendary
}
