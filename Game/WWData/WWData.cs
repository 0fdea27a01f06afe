/*
 * Declares protobuf-net message contracts for player, pet, item, gem, map, mini-game, PVP and
 * personal save data, so each class is serialized by the integer tags on its members rather than
 * by member names. PlayerBaseData and PlayerData form one inherited message. PlayerUnitedData
 * gathers a PlayerData's fields into one flat record and adds version, item and gem lists. The
 * only behavior is two copy methods, and both assign list references, so the source and the copy
 * share the same list objects afterward.
 */
using System.Collections.Generic;

using ProtoBuf;


namespace WWData
{
	/// <summary>
	/// A plain pair of ints. PlayerData and PlayerUnitedData keep battle boost items in it, and
	/// GemGameArchive keeps gems in it; this type fixes no meaning for either half.
	/// </summary>
	[ProtoContract]
	public class IntValuePair
	{
		/// <summary>
		/// Only tags 1 and 2 reach the wire, so renaming first or second keeps old data readable,
		/// while renumbering them does not.
		/// </summary>
		[ProtoMember(1)]
		public int first;

		[ProtoMember(2)]
		public int second;
	}


	[ProtoContract]
	public class PetInfo
	{
		[ProtoMember(1)]
		public int id{ get; set; }

		[ProtoMember(2)]
		public int count{ get; set; }

		[ProtoMember(3)]
		public int boostLevel{ get; set; }
	}

	[ProtoContract]
	public class PetInfoList
	{
		/// <summary>
		/// protobuf-net writes nothing for an empty list, so reading such data back leaves data
		/// null rather than an empty list; code that iterates it needs a null check.
		/// </summary>
		[ProtoMember(1)]
		public List<PetInfo> data{ get; set; }
	}

	[ProtoContract]
	public class GemData
	{
		[ProtoMember(1)]
		public int gemId;

		[ProtoMember(2)]
		public int count;
	}

	[ProtoContract]
	public class ItemData
	{
		[ProtoMember(1)]
		public int itemId;

		[ProtoMember(2)]
		public bool weared;

		[ProtoMember(3)]
		public List<int> gems;
	}

	[ProtoContract]
	public class PlayerUnitedData
	{
		/// <summary>
		/// CopyFromPlayerData never sets version, so whoever builds the record has to set it
		/// separately.
		/// </summary>
		[ProtoMember(1)]
		public int version;

		[ProtoMember(2)]
		public string magicCode;

		[ProtoMember(3)]
		public PlayerGender gender;

		[ProtoMember(4)]
		public string nickName;

		[ProtoMember(5)]
		public int level;

		[ProtoMember(6)]
		public int currentPet;

		[ProtoMember(7)]
		public int petBoostLevel;

		[ProtoMember(8)]
		public List<int> spells;

		[ProtoMember(9)]
		public int wizardPoint;

		[ProtoMember(10)]
		public bool showHat;

		[ProtoMember(11)]
		public int victoryBattleCount;

		[ProtoMember(12)]
		public int totalBattleCount;

		[ProtoMember(13)]
		public int wpRank;

		[ProtoMember(14)]
		public int gold;

		[ProtoMember(15)]
		public int crystal;

		[ProtoMember(16)]
		public int health;

		[ProtoMember(17)]
		public int exp;

		[ProtoMember(18)]
		public int energy;

		[ProtoMember(19)]
		public int stamina;

		[ProtoMember(20)]
		public int huntChance;

		[ProtoMember(21)]
		public List<int> specialItemCounts;

		[ProtoMember(22)]
		public List<IntValuePair> battleBoostItems;

		[ProtoMember(23)]
		public string udid;

		[ProtoMember(24)]
		public List<ItemData> items;

		[ProtoMember(25)]
		public List<GemData> gems;

		/// <summary>
		/// Copies every PlayerData field except equippedItems and ownedItems, and leaves version,
		/// items and gems as they were. spells, specialItemCounts and battleBoostItems are assigned
		/// by reference, so later edits to the PlayerData's lists also show up here. A null data
		/// throws NullReferenceException at the first read.
		/// </summary>
		public void CopyFromPlayerData( PlayerData data )
		{
			magicCode = data.magicCode;
			gender = data.gender;
			nickName = data.nickName;
			level = data.level;
			currentPet = data.currentPet;
			petBoostLevel = data.petBoostLevel;
			spells = data.spells;
			wizardPoint = data.wizardPoint;
			showHat = data.showHat;
			victoryBattleCount = data.victoryBattleCount;
			totalBattleCount = data.totalBattleCount;
			wpRank = data.wpRank;
			gold = data.gold;
			crystal = data.crystal;
			health = data.health;
			exp = data.exp;
			energy = data.energy;
			stamina = data.stamina;
			huntChance = data.huntChance;
			specialItemCounts = data.specialItemCounts;
			battleBoostItems = data.battleBoostItems;
			udid = data.udid;
		}

	}

	/// <summary>
	/// Stored as its integer value, so Male is 0 and Female is 1. Reordering or inserting members
	/// changes what existing saves decode to.
	/// </summary>
	public enum PlayerGender
	{
		Male,
		Female
	}

	/// <summary>
	/// ProtoInclude puts PlayerData's own members inside a nested field numbered 100 of this
	/// message. That is why PlayerData can reuse tags 1 to 11 without clashing with the base tags 1
	/// to 13. Number 100 must stay unused by this class's members, and it must not change, or
	/// stored data stops decoding as PlayerData.
	/// </summary>
	[ProtoContract]
	[ProtoInclude(100, typeof(PlayerData))]
	public class PlayerBaseData
	{
		[ProtoMember(1)]
		public string magicCode{ get; set; }

		[ProtoMember(2)]
		public string nickName{ get; set; }

		[ProtoMember(3)]
		public int level{ get; set; }

		[ProtoMember(4)]
		public int currentPet{ get; set; }

		[ProtoMember(5)]
		public int petBoostLevel{ get; set; }

		[ProtoMember(6)]
		public List<int> equippedItems{ get; set; }

		[ProtoMember(7)]
		public List<int> spells{ get; set; }

		[ProtoMember(8)]
		public int wizardPoint{ get; set; }

		[ProtoMember(9)]
		public bool showHat{ get; set; }

		[ProtoMember(10)]
		public int victoryBattleCount{ get; set; }

		[ProtoMember(11)]
		public int totalBattleCount{ get; set; }

		[ProtoMember(12)]
		public int wpRank{ get; set; }

		[ProtoMember(13)]
		public PlayerGender gender{ get; set; }

		/// <summary>
		/// Shallow copy of every base field. equippedItems and spells end up as the same list
		/// objects as other's. A PlayerData passed as other contributes only its base fields, and a
		/// null other throws at the first read.
		/// </summary>
		public void Copy( PlayerBaseData other )
		{
			magicCode = other.magicCode;
			nickName = other.nickName;
			level = other.level;

			currentPet = other.currentPet;

			petBoostLevel = other.petBoostLevel;

			equippedItems = other.equippedItems;
			spells = other.spells;

			wizardPoint = other.wizardPoint;

			showHat = other.showHat;

			victoryBattleCount = other.victoryBattleCount;
			totalBattleCount = other.totalBattleCount;

			wpRank = other.wpRank;

			gender = other.gender;
		}
	}

	/// <summary>
	/// Because of the ProtoInclude on PlayerBaseData, these tags are numbered apart from the base
	/// class's tags. A new member here only needs the next free number after 11 within this class.
	/// </summary>
	[ProtoContract]
	public class PlayerData : PlayerBaseData
	{
		[ProtoMember(1)]
		public int gold{ get; set; }

		[ProtoMember(2)]
		public int crystal{ get; set; }

		[ProtoMember(3)]
		public int health{ get; set; }

		[ProtoMember(4)]
		public int exp{ get; set; }

		[ProtoMember(5)]
		public int energy{ get; set; }

		[ProtoMember(6)]
		public int stamina{ get; set; }

		[ProtoMember(7)]
		public int huntChance{ get; set; }

		[ProtoMember(8)]
		public List<int> ownedItems{ get; set; }

		[ProtoMember(9)]
		public List<int> specialItemCounts{ get; set; }

		[ProtoMember(10)]
		public List<IntValuePair> battleBoostItems{ get; set; }

		[ProtoMember(11)]
		public string udid{ get; set; }

	}

	[ProtoContract]
	public class GemGameArchive
	{
		[ProtoMember(1)]
		public int mapArea;

		[ProtoMember(2)]
		public long lastSpawnTime;

		[ProtoMember(3)]
		public List<IntValuePair> gems;
	}

	[ProtoContract]
	public class MapBattleArchive
	{
		[ProtoMember(1)]
		public List<int> unlockedSpots{ get; set; }

		[ProtoMember(2)]
		public int lastUnlockMapArea{ get; set; }

		[ProtoMember(3)]
		public int lastEnterMapArea{ get; set; }

		[ProtoMember(4)]
		public bool allAreaClear{ get; set; }

		[ProtoMember(5)]
		public List<GemGameArchive> geGameArchives{ get; set; }
	}

	[ProtoContract]
	public class MiniGameData
	{
		[ProtoMember(1)]
		public string homeOwnerMagicCode{ get; set; }

		[ProtoMember(2)]
		public long lastSpawnTime{ get; set; }

		[ProtoMember(3)]
		public int gameId{ get; set; }

	}

	[ProtoContract]
	public class MiniGameArchive
	{
		[ProtoMember(1)]
		public List<MiniGameData> data{ get; set; }
	}

	[ProtoContract]
	public class PVPPlayerCache
	{
		[ProtoMember(1)]
		public List<PlayerUnitedData> players{ get; set; }

		[ProtoMember(2)]
		public List<bool> playerBattleResults{ get; set; }

		[ProtoMember(3)]
		public long nextRefreshTime{ get; set; }
	}

	/// <summary>
	/// protobuf-net skips values equal to their default, so zero and false are not written. A flag
	/// or counter added here therefore reads back as false or zero for data saved before it
	/// existed.
	/// </summary>
	[ProtoContract]
	public class PersonalInfo
	{
		[ProtoMember(1)]
		public int clientVersion{ get; set; }

		[ProtoMember(2)]
		public long lastRegenEnergyTime{ get; set; }

		[ProtoMember(3)]
		public long lastRegenStaminaTime{ get; set; }

		[ProtoMember(4)]
		public int continuousDays{ get; set; }

		[ProtoMember(5)]
		public long lastDailyRewardTime{ get; set; }

		[ProtoMember(6)]
		public long lastUpdateTime{ get; set; }

		[ProtoMember(7)]
		public bool soundOff{ get; set; }

		[ProtoMember(8)]
		public bool tutorialShow{ get; set; }

		[ProtoMember(9)]
		public bool firstLevelClearRewarded{ get; set; }

		[ProtoMember(10)]
		public bool removeAds{ get; set; }

		[ProtoMember(11)]
		public long chartBoostLastShowTime{ get; set; }

		[ProtoMember(12)]
		public int xmasPresentRewardCount{ get; set; }

		[ProtoMember(13)]
		public bool xmasPresentPackage{ get; set; }

		[ProtoMember(14)]
		public bool quickClearEnabled{ get; set; }

		[ProtoMember(15)]
		public long lastPVPBattleTime{ get; set; }

		[ProtoMember(16)]
		public long buyStaminaTime{ get; set; }

		[ProtoMember(17)]
		public int buyStaminaCount{ get; set; }
	}
}
