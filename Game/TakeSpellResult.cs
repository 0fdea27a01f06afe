/// <summary>
/// Outcome of a spell landing: resisted by the player, resisted by the pet, or applied.
/// </summary>
public enum TakeSpellResult
{
	RESIST_BY_PLAYER,
	RESIST_BY_PET,
	APPLYED
}
