/// <summary>
/// A monster's numbers at one level, and what beating it gives.
/// </summary>
[System.Serializable]
public class MonsterInfo
{
    public int exp;
    public int money;
    public int health;
    public float damage;
    public float armor;
}
