/// <summary>
/// Three creature kinds: PLAYER is 0, MONSTER is 1 and AIPLAYER is 2.
/// </summary>
public enum CreatureType
{
    PLAYER,
    MONSTER,
    AIPLAYER
}
