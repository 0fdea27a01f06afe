/// <summary>
/// Pairs a gem definition with how many the player holds.
/// </summary>
public class PlayerGem
{
    public Gem rawGem { get; set; }
    public int count { get; set; }
}
