/// <summary>
/// Two battle sides, AVATAR valued 0 and ENEMY valued 1.
/// </summary>
public enum BattleUnitType
{
    AVATAR,
    ENEMY
}
