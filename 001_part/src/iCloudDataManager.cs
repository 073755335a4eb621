/*
 * Mirrors selected PlayerPrefs entries to iCloud through Prime31's P31Prefs as one dictionary
 * under ALL_DATA, and can copy them back. A single persistent instance reads the auto-upload flag
 * in Awake and, when it is on, uploads on Start, on quit and when the app pauses. Keys are grouped
 * by type so each value is read and written with the matching PlayerPrefs call.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class iCloudDataManager : MonoBehaviour
{
	static readonly HashSet<string> intKeys = new HashSet<string>()
	{
		"GameCoins",
		"GameCoinsOldForDefendHack",
		"FirstChangeNickName",
		"NameCardCount",
		"Skin_1",
		"Skin_10",
		"Skin_11",
		"Skin_12",
		"Skin_13",
		"Skin_14",
		"Skin_15",
		"Skin_16",
		"Skin_17",
		"Skin_18",
		"Skin_19",
		"Skin_2",
		"Skin_20",
		"Skin_3",
		"Skin_4",
		"Skin_5",
		"Skin_6",
		"Skin_7",
		"Skin_8",
		"Skin_9"
	};
    static readonly HashSet<string> stringKeys = new HashSet<string>()
	{
		"NewInventory",
		"PlayerName",
	};
	static readonly HashSet<string> floatKeys = new HashSet<string>()
	{
	};
    const string ICLOUD_AUTO_UPLOAD_KEY = "iClouldAutoUpload";
    static bool _isAutoUpload = false;

    public static bool IsAutoUpload
	{
		get
		{
            return _isAutoUpload;
		}
		set
		{
            // Writes to PlayerPrefs only on a real change; in Awake a stored 0 matches the default
            // false and writes nothing.
            if(_isAutoUpload != value)
            {
                _isAutoUpload = value;
                PlayerPrefs.SetInt(ICLOUD_AUTO_UPLOAD_KEY, value?1:0);
            }
		}
	}

	static iCloudDataManager _instance;
	void Awake()
	{
		if(_instance != null)
		{
			// A second copy destroys itself before touching any shared state.
			DestroyImmediate(gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(gameObject);

        IsAutoUpload = PlayerPrefs.GetInt(ICLOUD_AUTO_UPLOAD_KEY, 0) == 1;
	}

	void Start()
	{
		if(IsAutoUpload)
		{
			SetAllDataToiCloud();
		}
	}

    void OnApplicationQuit()
	{
		if(IsAutoUpload)
		{
			SetAllDataToiCloud();
		}
	}

	void OnApplicationPause(bool pause)
	{
		// Uploads only when pausing, not when resuming.
		if(pause && IsAutoUpload)
		{
			SetAllDataToiCloud();
		}
	}

    static Dictionary<string, object> GetICloudData()
    {
        var result = new Dictionary<string, object>();
        foreach(var key in stringKeys)
        {
            // Keys missing locally are left out of the upload rather than sent as defaults.
            if(PlayerPrefs.HasKey(key))
            {
                result[key] = PlayerPrefs.GetString(key);
            }
        }
        foreach(var key in intKeys)
        {
            if(PlayerPrefs.HasKey(key))
            {
                result[key] = PlayerPrefs.GetInt(key);
            }
        }
        foreach(var key in floatKeys)
        {
            if(PlayerPrefs.HasKey(key))
            {
                result[key] = PlayerPrefs.GetFloat(key);
            }
        }
        return result;
    }

	public static void SetAllDataToiCloud()
	{
        Debug.Log("SetAllDataToiCloud");

        var dic = GetICloudData();
        Utils.logObject(dic);

        P31Prefs.setDictionary("ALL_DATA", dic);
        P31Prefs.synchronize();
	}

	public static void GetAllDataFromiCloud()
	{
        Debug.Log("GetAllDataFromiCloud ");

        if(!P31Prefs.hasKey("ALL_DATA"))
        {
            Debug.Log("icloud data not found.");
            return;
        }

        var dic = P31Prefs.getDictionary("ALL_DATA");
        if(dic == null || dic.Count <= 0)
        {
            Debug.Log("icloud data not found.");
            return;
        }
        foreach(var key in intKeys)
        {
            if(!dic.Contains(key))
                continue;
            int val = 0;
            // Values are parsed from their string form, so the stored number type does not matter;
            // an entry that fails to parse is skipped and the local value is kept.
            if(!int.TryParse(dic[key].ToString(), out val))
                continue;
            PlayerPrefs.SetInt(key, val);

            Debug.Log(string.Format("set:{0}-->{1}", key, val));
        }
        foreach(var key in stringKeys)
        {
            if(!dic.Contains(key))
                continue;
            PlayerPrefs.SetString(key, dic[key].ToString());
            Debug.Log(string.Format("set:{0}-->{1}", key, dic[key].ToString()));
        }
        foreach(var key in floatKeys)
        {
            if(!dic.Contains(key))
                continue;
            float val = 0.0f;
            if(!float.TryParse(dic[key].ToString(), out val))
                continue;
            PlayerPrefs.SetFloat(key, val);
            Debug.Log(string.Format("set:{0}-->{1}", key, val));
        }
        // Runs after every restored key has been written to PlayerPrefs.
        InventoryContainer.instance.Initialize();
	}


}
