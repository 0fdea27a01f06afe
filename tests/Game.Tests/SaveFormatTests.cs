/*
 * Checks that the save serializer writes player data to a stream and reads back the same values.
 * Both tests share one round-trip helper that serializes to memory, rewinds and deserializes
 * against a requested type. The first covers nested lists and negative numbers; the second asks
 * for a base type and expects the derived one back.
 */
using System.Collections.Generic;
using System.IO;
using WWData;
using Xunit;

public class SaveFormatTests
{
    static object RoundTrip(object value, System.Type type)
    {
        var model = new WWDataSerializer();
        var stream = new MemoryStream();
        model.Serialize(stream, value);
        // Rewinding is needed because Serialize leaves the position at the end, where Deserialize
        // would find nothing to read.
        stream.Position = 0;
        return model.Deserialize(stream, null, type);
    }

    [Fact]
    public void PlayerUnitedDataReadsBackEqual()
    {
        // The negative crystal and the -1 inside the item's gem list check that negative values
        // survive the round trip.
        var data = new PlayerUnitedData {
            magicCode = "123456", nickName = "Ann", gender = PlayerGender.Female, level = 12, gold = 300,
            crystal = -5, spells = new List<int> { 100, 2, 200, 1 },
            battleBoostItems = new List<IntValuePair> { new IntValuePair { first = 3, second = 4 } },
            items = new List<ItemData> { new ItemData { itemId = 7, weared = true, gems = new List<int> { 11, -1 } } },
            gems = new List<GemData> { new GemData { gemId = 11, count = 2 } },
        };
        var back = (PlayerUnitedData)RoundTrip(data, typeof(PlayerUnitedData));

        Assert.Equal(PlayerGender.Female, back.gender);
        Assert.Equal(new object[] { "123456", "Ann", 12, 300, -5 },
                     new object[] { back.magicCode, back.nickName, back.level, back.gold, back.crystal });
        Assert.Equal(data.spells, back.spells);
        Assert.Equal(4, back.battleBoostItems[0].second);
        Assert.True(back.items[0].weared);
        Assert.Equal(new List<int> { 11, -1 }, back.items[0].gems);
        Assert.Equal(2, back.gems[0].count);
    }

    [Fact]
    public void PlayerDataReadsBackThroughItsBase()
    {
        var data = new PlayerData { magicCode = "42", level = 3, gender = PlayerGender.Female, gold = 99, udid = "dev" };
        // Asking for the base type yet getting a PlayerData back shows that the stream itself
        // records which derived type was written.
        var back = RoundTrip(data, typeof(PlayerBaseData));

        var player = Assert.IsType<PlayerData>(back);
        Assert.Equal(new object[] { "42", 3, PlayerGender.Female, 99, "dev" },
                     new object[] { player.magicCode, player.level, player.gender, player.gold, player.udid });
    }
}
