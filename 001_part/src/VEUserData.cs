/*
 * Reads and writes player preferences through PlayerPrefs, returning a fixed default string for
 * each text key and 0 for the held item when nothing is stored.
 */
using UnityEngine;

public class VEUserData
{
	public static string skinName
	{
		get{
			return PlayerPrefs.GetString ("VESkinName", "skin001");
		}
		set{
			PlayerPrefs.SetString ("VESkinName", value);
		}
	}
	public static string armorName
	{
		get{
			return PlayerPrefs.GetString ("VEArmorName", "chain_1");
		}
		set{
			PlayerPrefs.SetString ("VEArmorName", value);
		}
	}
	public static string legName
	{
		get{
			return PlayerPrefs.GetString ("VELegName", "chain_2");
		}
		set{
			PlayerPrefs.SetString ("VELegName", value);
		}
	}
	public static string nickName
	{
		get{
			return PlayerPrefs.GetString ("VENickName", "Tom");
		}
		set{
			PlayerPrefs.SetString ("VENickName", value);
		}
	}
	public static int itemInHandNow
	{
		get{
			// No default is passed, so an unset key reads as 0.
			return PlayerPrefs.GetInt ("VEItemInHandNow");
		}
		set{
			PlayerPrefs.SetInt ("VEItemInHandNow", value);
		}
	}
}
