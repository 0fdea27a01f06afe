/*
 * Lists the five kinds of treasure: gold, crystal, HP, a trap, or an attack buff.
 */
using UnityEngine;

public enum TreasureType
{
	Gold,
	Crystal,
	HP,
	Trap,
	AtkBuff
}
