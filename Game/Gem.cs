using UnityEngine;

/// <summary>
/// A gem for an item's socket. Four gems of one id merge into the gem of upgradeId; -1 marks the
/// top of a chain.
/// </summary>
[System.Serializable]
public class Gem
{
    public enum Color
    {
        Red,
        Blue,
        Purple,
        White
    }

    [System.Serializable]
    public class Effect
    {
        /// <summary>
        /// What the gem adds to the wearer. Screens index tables by this order.
        /// </summary>
        public enum Type
        {
            Health,
            Critical,
            FireDamage,
            IceDamage,
            ThunderDamage,
            FireArmor,
            IceArmor,
            ThunderArmor
        }

        public Type type;
        /// <summary>
        /// A fraction for Critical, points for the rest.
        /// </summary>
        public float value;

        public string ValueToString()
        {
            if (type == Type.Critical) {
                return Utility.NicePercentString(value) + "%";
            }
            return Mathf.FloorToInt(value).ToString();
        }
    }

    public int id;
    public string nameKey = string.Empty;
    public int level;
    public Color color;
    public Effect effect;
    /// <summary>
    /// Resource of the gem's icon prefab.
    /// </summary>
    public string icon = string.Empty;
    public int upgradeId = -1;

    public GameObject LoadIcon()
    {
        return GameObject.Instantiate(Resources.Load(icon, typeof(GameObject))) as GameObject;
    }
}
