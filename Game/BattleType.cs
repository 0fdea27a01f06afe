/// <summary>
/// Two battle kinds, PVE and PVP, valued 0 and 1.
/// </summary>
public enum BattleType
{
    PVE,
    PVP
}
