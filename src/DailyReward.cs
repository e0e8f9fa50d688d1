using System;
using UnityEngine;

/// <summary>
/// Sits on the daily reward panel: on a new calendar day the next day of the 1 to 7 cycle becomes
/// the available reward, which StoreManager.claimbtn pays; claiming sets it back to 0.
/// </summary>
public class DailyReward : MonoBehaviour
{
	public static string LastDayPrefs = "drday";
	public static string RewardDayPrefs = "drcycle";

	void OnEnable()
	{
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString(LastDayPrefs) != today)
		{
			PlayerPrefs.SetString(LastDayPrefs, today);
			int day = PlayerPrefs.GetInt(RewardDayPrefs) % 7 + 1;
			PlayerPrefs.SetInt(RewardDayPrefs, day);
			PlayerPrefs.SetInt("availablereward", day);
		}
	}

	/// <summary>
	/// Wired on the claim button after StoreManager.claimbtn, so a day pays once.
	/// </summary>
	public void claimReward()
	{
		PlayerPrefs.SetInt("availablereward", 0);
	}
}
