public enum BattleUnitType
{
    AVATAR
}
