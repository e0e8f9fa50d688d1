/*
 * Holds PlayerPrefs key names as static strings, so scripts that read and write a setting share
 * one key.
 */
using UnityEngine;

public class PP : MonoBehaviour {


	/// <summary>
	/// Stores 0 for sound on and 1 for muted.
	/// </summary>
	public static string SoundPrefs = "soprefs";
	public static string GoldPrefs = "caPrefs";
	public static string DiamondsPrefs = "diPrefs";
	public static string DressPrefs = "drePrefs";
	public static string HorsesPrefs = "hoprefs";
	public static string gunsPrefs = "guprefs";
	public static string levelLockPrefs = "leloPrefs";
	public static string DressCodePrefs = "drecoprefs";
	public static string QuestLockPrefs = "qeloprefs";


}
