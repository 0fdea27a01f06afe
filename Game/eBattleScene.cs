/// <summary>
/// Battle scenes by index; HANG_DO, the only member, is 0.
/// </summary>
public enum eBattleScene
{
    HANG_DO
}
