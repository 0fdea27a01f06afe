/*
 * Records, for each home-owner code and game id, when a mini-game last spawned, and decides from
 * that whether it may spawn again. It also draws weighted random awards. The archive lives in a
 * static field: Load replaces it from disk, Save stamps one record and writes the whole archive
 * back, and ShouldGameRespawn only reads it. Until Load has run, every game counts as ready to
 * respawn.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using WWData;

public class MiniGame
{
    static MiniGameArchive m_GameArchive = null;

    public enum AwardItemType
    {
        GOLD,
        CRYSTAL,
        EXP,
        STAMINA,
    }

    public class AwardItem : ProbObject
    {
        public AwardItemType type;
        public int[] numbers;
    }

    /// <summary>
    /// Gaps are in seconds: 600 is ten minutes for the book-picking game, and 86400 is one day for
    /// every other game id.
    /// </summary>
    public static readonly float kSpawnBookInterval = 600;
    public static readonly float kSpawnVisitRewardInterval = 86400;
    public static readonly int kPickBookGame = 1;
    public static readonly int kVisitGame = 2;


    /// <summary>
    /// The weights add up to 1.0 (0.4 + 0.4 + 0.02 + 0.18).
    /// </summary>
    public static readonly AwardItem[] kAwardItems = new AwardItem[]{
        
        new AwardItem()
        {
            type = AwardItemType.EXP,
            probability = 0.4f,
            numbers = new int[]{100,50,30,20,10},  
        },
        new AwardItem()
        {
            type = AwardItemType.GOLD,
            probability = 0.4f,
            numbers = new int[]{50,30,20,10},  
        },
        new AwardItem()
        {
            type = AwardItemType.CRYSTAL,
            probability = 0.02f,
            numbers = new int[]{1},  
        },
        new AwardItem()
        {
            type = AwardItemType.STAMINA,
            probability = 0.18f,
            numbers = new int[]{1},  
        }
        
    };



    public static bool ShouldGameRespawn(string mc,int gameId)
    {
        if (m_GameArchive != null && m_GameArchive.data != null)
        {
            List<MiniGameData> targets = m_GameArchive.data.FindAll(i => i.homeOwnerMagicCode == mc && i.gameId == gameId);
            if (targets.Count > 0)
            {
                // Only the first matching record is used; Save adds a record only when none exists
                // for the pair.
                MiniGameData data = targets[0];
                DateTime lastSpawnTime = Utility.ToDateTime(data.lastSpawnTime);
                TimeSpan span = Utility.GetCurrentTime().Subtract(lastSpawnTime);
                float interval = gameId == kPickBookGame ? kSpawnBookInterval : kSpawnVisitRewardInterval;
                // Example: game 1 stamped 300 seconds ago gives 300 < 600 and returns false; after
                // 700 seconds it returns true.
                if (span.TotalSeconds < interval)
                {
                    return false;
                }
            }
        }

        // A missing archive, missing list or missing record for this pair all count as ready.
        return true;
    }

    public static AwardItem RandomAwardItem()
    {
        // A fresh list built from the array goes to Utility.RangeProbTest, so the shared table
        // itself is not passed on.
        return Utility.RangeProbTest<AwardItem>(new List<AwardItem>(kAwardItems));
    }


    public static void Save(string magicCode, int gameId)
    {
        // The archive and its list are built on demand, so Save works even when Load found
        // nothing.
        if (m_GameArchive == null)
        {
            m_GameArchive = new MiniGameArchive();
        }

        if (m_GameArchive.data == null)
        {
            m_GameArchive.data = new List<MiniGameData>();
        }


        List<MiniGameData> targets = m_GameArchive.data.FindAll(i => i.homeOwnerMagicCode == magicCode && i.gameId == gameId);
        MiniGameData dstData = null;
        if (targets.Count == 0)
        {
            dstData = new MiniGameData()
            {
                homeOwnerMagicCode = magicCode,
                gameId = gameId,
            };
            m_GameArchive.data.Add(dstData);
        }
        else
        {
            dstData = targets[0];
        }

        // The time is stored as a file time, which ShouldGameRespawn turns back into a DateTime
        // with Utility.ToDateTime.
        dstData.lastSpawnTime = Utility.GetCurrentFileTime();
        SaveGame.SaveObject(m_GameArchive, SaveGame.miniGameArchivePath);
    }

    public static void Load()
    {
        // A result that is not a MiniGameArchive becomes null through the as cast, and
        // ShouldGameRespawn then treats every game as having no records.
        m_GameArchive = SaveGame.LoadObject(SaveGame.miniGameArchivePath, typeof(MiniGameArchive)) as MiniGameArchive;
    }
}
