using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's saved data, kept in PlayerPrefs. Coins, name cards, the free rename, unlocked
/// skins and the player name use the keys that iCloudDataManager syncs.
/// </summary>
public class UserDataKit
{
    // 版本
    public const string GameVersion = "1.0.0";
    public const string ServerVersion = "1.0";

    // 大厅: room sizes and, at the same index, the player count that starts a round
    public static readonly string[] mapNameArray = new string[] { "DreamLords", "SeaIsland" };
    public static readonly int[] maxPlayerArray = new int[] { 16, 8, 4 };
    public static readonly int[] canPlayPlayerArray = new int[] { 4, 3, 2 };

    // 皮肤: in the order of the skin textures skin001..skin020
    public static readonly List<string> AllSkinNameList = new List<string>()
    {
        "Skin_1", "Skin_2", "Skin_3", "Skin_4", "Skin_5", "Skin_6", "Skin_7", "Skin_8", "Skin_9", "Skin_10",
        "Skin_11", "Skin_12", "Skin_13", "Skin_14", "Skin_15", "Skin_16", "Skin_17", "Skin_18", "Skin_19", "Skin_20"
    };

    const string COINS_KEY = "GameCoins";
    const string COINS_OLD_KEY = "GameCoinsOldForDefendHack";
    const string FIRST_CHANGE_NICKNAME_KEY = "FirstChangeNickName";
    const string NAME_CARD_COUNT_KEY = "NameCardCount";
    const string PLAYER_NAME_KEY = "PlayerName";
    const string JOB_VIP_END_KEY = "JobVipEndTime";
    const string SKILL_VIP_END_KEY = "SkillVipEndTime";

    #region 设置
    public static string GetPlayerName()
    {
        return PlayerPrefs.GetString(PLAYER_NAME_KEY, "Player");
    }

    public static void SetPlayerName(string name)
    {
        PlayerPrefs.SetString(PLAYER_NAME_KEY, name);
    }

    public static bool GetSound()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }

    public static void SetSound(bool isOn)
    {
        PlayerPrefs.SetInt("Sound", isOn ? 1 : 0);
    }

    public static float GetFieldOfView()
    {
        return PlayerPrefs.GetFloat("FieldOfView", 60f);
    }

    public static void SetFieldOfView(float value)
    {
        PlayerPrefs.SetFloat("FieldOfView", value);
    }

    public static float GetSensitivity()
    {
        return PlayerPrefs.GetFloat("Sensitivity", 10f);
    }

    public static void SetSensitivity(float value)
    {
        PlayerPrefs.SetFloat("Sensitivity", value);
    }

    public static bool GetGDPRToggleStatus()
    {
        return PlayerPrefs.GetInt("GDPRToggleStatus", 0) == 1;
    }

    public static void SetGDPRToggleStatus(bool isAccepted)
    {
        PlayerPrefs.SetInt("GDPRToggleStatus", isAccepted ? 1 : 0);
    }
    #endregion

    #region 生命周期
    public static bool GetUserIsFirstPlay()
    {
        return PlayerPrefs.GetInt("UserIsFirstPlay", 1) == 1;
    }

    public static void SetUserIsFirstPlay(bool isFirstPlay)
    {
        PlayerPrefs.SetInt("UserIsFirstPlay", isFirstPlay ? 1 : 0);
    }

    public static void SetFirstPlayTime()
    {
        PlayerPrefs.SetString("FirstPlayTime", DateTime.UtcNow.Ticks.ToString());
    }

    public static bool GetIsFirstPlayCurVersion()
    {
        return PlayerPrefs.GetInt("FirstPlay_" + GameVersion, 1) == 1;
    }

    public static void SetIsFirstPlayCurVersion(bool isFirstPlay)
    {
        PlayerPrefs.SetInt("FirstPlay_" + GameVersion, isFirstPlay ? 1 : 0);
    }

    /// <summary>
    /// How many sessions have ended through Quit.
    /// </summary>
    public static int GetPlayCountHome()
    {
        return PlayerPrefs.GetInt("PlayCountHome", 0);
    }

    public static void Quit()
    {
        PlayerPrefs.SetInt("PlayCountHome", GetPlayCountHome() + 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Total seconds played in matches.
    /// </summary>
    public static void AddGameTime(int seconds)
    {
        PlayerPrefs.SetInt("GameTime", GetGameTime() + seconds);
    }

    public static int GetGameTime()
    {
        return PlayerPrefs.GetInt("GameTime", 0);
    }
    #endregion

    #region 金币和改名卡
    public static int GetNewCoins()
    {
        return PlayerPrefs.GetInt(COINS_KEY, 0);
    }

    /// <summary>
    /// The balance is not clamped: the callers subtract first, test for a negative balance and
    /// refund.
    /// </summary>
    static void SetNewCoins(int coins)
    {
        PlayerPrefs.SetInt(COINS_KEY, coins);
        PlayerPrefs.SetInt(COINS_OLD_KEY, coins);
    }

    public static void AddNewCoins(int count)
    {
        SetNewCoins(GetNewCoins() + count);
    }

    public static void SubNewCoins(int count)
    {
        SetNewCoins(GetNewCoins() - count);
    }

    public static int GetNameCardCount()
    {
        return PlayerPrefs.GetInt(NAME_CARD_COUNT_KEY, 0);
    }

    public static void SetNameCardCount(int count)
    {
        PlayerPrefs.SetInt(NAME_CARD_COUNT_KEY, count);
    }

    public static void AddNameCardCount(int count)
    {
        SetNameCardCount(GetNameCardCount() + count);
    }

    public static void SubNameCardCount(int count)
    {
        SetNameCardCount(GetNameCardCount() - count);
    }

    /// <summary>
    /// True until the first rename, which is free.
    /// </summary>
    public static bool GetFirstChangeNickName()
    {
        return PlayerPrefs.GetInt(FIRST_CHANGE_NICKNAME_KEY, 1) == 1;
    }

    public static void SetFirstChangeNickName(bool isFirst)
    {
        PlayerPrefs.SetInt(FIRST_CHANGE_NICKNAME_KEY, isFirst ? 1 : 0);
    }
    #endregion

    #region 皮肤
    /// <summary>
    /// The equipped skin, in the texture name form "skin001".
    /// </summary>
    public static string GetSkinName()
    {
        return PlayerPrefs.GetString("SkinName", "skin001");
    }

    public static void SetSkinName(string skinName)
    {
        PlayerPrefs.SetString("SkinName", skinName);
    }

    /// <summary>
    /// skinName is in the "Skin_N" form. The first skin is the default one and is always owned.
    /// </summary>
    public static bool GetSkinUnlocked(string skinName)
    {
        return PlayerPrefs.GetInt(skinName, skinName == AllSkinNameList[0] ? 1 : 0) == 1;
    }

    public static void SetSkinUnlock(bool isUnlocked, string skinName)
    {
        PlayerPrefs.SetInt(skinName, isUnlocked ? 1 : 0);
    }
    #endregion

    #region VIP
    /// <summary>
    /// Nothing to set up: an end time that has passed already counts as no VIP, and bought time
    /// is then added from now.
    /// </summary>
    public static void InitVip()
    {
    }

    public static bool GetUserIsJobVIP()
    {
        return GetUserJobVipTime() > TimeSpan.Zero;
    }

    public static bool GetUserIsSkillVIP()
    {
        return GetUserSkillVipTime() > TimeSpan.Zero;
    }

    public static TimeSpan GetUserJobVipTime()
    {
        return GetVipTime(JOB_VIP_END_KEY);
    }

    public static TimeSpan GetUserSkillVipTime()
    {
        return GetVipTime(SKILL_VIP_END_KEY);
    }

    /// <summary>
    /// Only the purchase handlers call this: bought time is added to what remains.
    /// </summary>
    public static void AddUserJobVipTime(int seconds)
    {
        AddVipTime(JOB_VIP_END_KEY, seconds);
    }

    public static void AddUserSkillVipTime(int seconds)
    {
        AddVipTime(SKILL_VIP_END_KEY, seconds);
    }

    /// <summary>
    /// The end time is saved as UTC ticks; no saved end time means no VIP.
    /// </summary>
    static TimeSpan GetVipTime(string key)
    {
        long endTicks;
        if (!long.TryParse(PlayerPrefs.GetString(key, string.Empty), out endTicks))
        {
            return TimeSpan.Zero;
        }
        TimeSpan left = new TimeSpan(endTicks - DateTime.UtcNow.Ticks);
        return left > TimeSpan.Zero ? left : TimeSpan.Zero;
    }

    static void AddVipTime(string key, int seconds)
    {
        DateTime end = DateTime.UtcNow + GetVipTime(key) + TimeSpan.FromSeconds(seconds);
        PlayerPrefs.SetString(key, end.Ticks.ToString());
    }
    #endregion
}
