/*
 * A serializable map unit holding a pickup's kind and amount.
 */
using System;

[Serializable]
public class MapItem : MapUnit
{
    public enum Type
    {
        Gold,
        Crystal,
        Health,
        Damage,
        AttackBonus
    }

    public Type type;
    public float amount;
}
