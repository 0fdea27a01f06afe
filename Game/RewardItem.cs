/// <summary>
/// One reward: an amount of gold, crystals or experience.
/// </summary>
[System.Serializable]
public class RewardItem
{
    public enum Type
    {
        Gold,
        Crystal,
        EXP
    }

    public Type type;
    public int count;
}
