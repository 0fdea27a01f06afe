/// <summary>
/// Pairs a spell with the level the player holds and a damage multiplier that defaults to 1.
/// </summary>
public class PlayerSpell
{
    public Spell spell;
    public int level;
    public float damageFactor = 1.0f;
}
