/*
 * Serializable map unit holding a monster's id, level and boss flag, with a copying Clone.
 */
using System;
using ProtoBuf;

[Serializable]
public class MapMonster: MapUnit
{
	public int id = 0;
	public int level;
	public bool boss = false;

	public MapMonster()
	{}

	public MapMonster Clone()
	{
		return new MapMonster{ id = this.id, level = this.level, boss = this.boss, probability = this.probability };
	}

}
