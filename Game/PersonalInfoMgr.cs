/*
 * Keeps one player record of progress, timers and settings in static state, and writes it back to
 * SaveGame.personalInfoPath on every change. Load reads the record from disk, or builds defaults
 * and saves them if the read returns nothing usable, then raises the loaded flag. Each property
 * getter reads one field of the record, and each setter assigns it and then calls Save, so one
 * assignment means one full write. Load must run before any property is used, because the
 * accessors dereference the record directly and it starts as null.
 */
using UnityEngine;

public class PersonalInfoMgr
{
    /// <summary>
    /// Set only at the end of Load and never cleared, so it stays true even if Load runs again.
    /// </summary>
    private static bool m_Loaded;

    private static WWData.PersonalInfo m_PersonalInfo = null;
    public static bool loaded
    {
        get { return m_Loaded; }
    }

    public static void Load()
    {
        // The as cast yields null for a null result and for an object of another type, and both
        // cases fall into the defaults branch below.
        m_PersonalInfo = SaveGame.LoadObject(SaveGame.personalInfoPath, typeof(WWData.PersonalInfo)) as WWData.PersonalInfo;
        if (m_PersonalInfo == null)
        {
            // Most timestamps start at the current file time, while lastUpdateTime,
            // lastPVPBattleTime and buyStaminaTime start 100 days before now, so they read as long
            // past rather than just happened.
            m_PersonalInfo = new WWData.PersonalInfo
            {
                clientVersion = GameInfo.kClientVersion,
                lastRegenEnergyTime = Utility.GetCurrentFileTime(),
                lastRegenStaminaTime = Utility.GetCurrentFileTime(),
                continuousDays = 0,
                lastDailyRewardTime = Utility.GetCurrentFileTime(),
                lastUpdateTime = Utility.GetFileTime(Utility.GetCurrentTime().AddDays(-100)),
                soundOff = false,
                tutorialShow = false,
                firstLevelClearRewarded = false,
                removeAds = false,
                chartBoostLastShowTime = Utility.GetCurrentFileTime(),
                xmasPresentRewardCount = 0,
                xmasPresentPackage = false,
                quickClearEnabled = false,
                lastPVPBattleTime = Utility.GetFileTime(Utility.GetCurrentTime().AddDays(-100)),
                buyStaminaTime = Utility.GetFileTime(Utility.GetCurrentTime().AddDays(-100)),
                buyStaminaCount = 0
            };
            // Writes the fresh defaults at once, so the next Load reads them back instead of
            // building new ones.
            PersonalInfoMgr.Save();
        }

        m_Loaded = true;
    }

    public static void Save()
    {
        // Before Load has set the record there is nothing to write, and the call returns without
        // touching storage.
        if (m_PersonalInfo != null)
        {
            SaveGame.SaveObject(m_PersonalInfo, SaveGame.personalInfoPath);
        }
    }

    public static int clientVersion
    {
        get { return m_PersonalInfo.clientVersion; }
        set
        {
            m_PersonalInfo.clientVersion = value;
            // The whole record is written here, so setting several properties in a row causes one
            // write per property.
            PersonalInfoMgr.Save();
        }
    }

    public static long lastRegenEnergyTime
    {
        get { return m_PersonalInfo.lastRegenEnergyTime; }
        set
        {
            m_PersonalInfo.lastRegenEnergyTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static long lastRegenStaminaTime
    {
        get { return m_PersonalInfo.lastRegenStaminaTime; }
        set
        {
            m_PersonalInfo.lastRegenStaminaTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static int continuousDays
    {
        get { return m_PersonalInfo.continuousDays; }
        set
        {
            // Out-of-range values are replaced by the nearest bound from DailyRewardUI. Only this
            // setter clamps, and a value read from disk is returned by the getter as stored.
            m_PersonalInfo.continuousDays = Mathf.Clamp(value, DailyRewardUI.kMinDay, DailyRewardUI.kMaxDay);
            PersonalInfoMgr.Save();
        }
    }

    public static long lastDailyRewardTime
    {
        get { return m_PersonalInfo.lastDailyRewardTime; }
        set
        {
            m_PersonalInfo.lastDailyRewardTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static long lastUpdateTime
    {
        get { return m_PersonalInfo.lastUpdateTime; }
        set
        {
            m_PersonalInfo.lastUpdateTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool soundOff
    {
        get { return m_PersonalInfo.soundOff; }
        set
        {
            m_PersonalInfo.soundOff = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool tutorialShow
    {
        get { return m_PersonalInfo.tutorialShow; }
        set
        {
            m_PersonalInfo.tutorialShow = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool firstLevelClearRewarded
    {
        get { return m_PersonalInfo.firstLevelClearRewarded; }
        set
        {
            m_PersonalInfo.firstLevelClearRewarded = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool removeAds
    {
        get { return m_PersonalInfo.removeAds; }
        set
        {
            m_PersonalInfo.removeAds = value;
            PersonalInfoMgr.Save();
        }
    }

    public static long chartBoostLastShowTime
    {
        get { return m_PersonalInfo.chartBoostLastShowTime; }
        set
        {
            m_PersonalInfo.chartBoostLastShowTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static int xmasPresentRewardCount
    {
        get { return m_PersonalInfo.xmasPresentRewardCount; }
        set
        {
            // Unlike continuousDays, this count is stored as given, with no range check.
            m_PersonalInfo.xmasPresentRewardCount = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool xmasPresentPackage
    {
        get { return m_PersonalInfo.xmasPresentPackage; }
        set
        {
            m_PersonalInfo.xmasPresentPackage = value;
            PersonalInfoMgr.Save();
        }
    }

    public static bool quickClearEnabled
    {
        get { return m_PersonalInfo.quickClearEnabled; }
        set
        {
            m_PersonalInfo.quickClearEnabled = value;
            PersonalInfoMgr.Save();
        }
    }

    public static long lastPVPBattleTime
    {
        get { return m_PersonalInfo.lastPVPBattleTime; }
        set
        {
            m_PersonalInfo.lastPVPBattleTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static long buyStaminaTime
    {
        get { return m_PersonalInfo.buyStaminaTime; }
        set
        {
            // buyStaminaTime and buyStaminaCount are set separately, and each assignment saves the
            // record on its own.
            m_PersonalInfo.buyStaminaTime = value;
            PersonalInfoMgr.Save();
        }
    }

    public static int buyStaminaCount
    {
        get { return m_PersonalInfo.buyStaminaCount; }
        set
        {
            // Stored as given with no clamp, and saved immediately like every other setter.
            m_PersonalInfo.buyStaminaCount = value;
            PersonalInfoMgr.Save();
        }
    }
}
