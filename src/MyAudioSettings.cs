/*
 * Loads the saved sound-effect and background flags from PlayerPrefs into shared static fields at
 * Awake, and flips either saved flag on request.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour
{
	public static int background = 1;
	public static int soundEffects = 1;

	void Awake ()
	{
		AudioListener.volume = 0;

		if(PlayerPrefs.HasKey("SFX"))
		{
			soundEffects = PlayerPrefs.GetInt("SFX");
		}
		if(PlayerPrefs.HasKey("BackgroundSound"))
		{
			background = PlayerPrefs.GetInt("BackgroundSound");
		}

		AudioListener.volume = 1;
	}

	public static int ToggleSaveSoundEffectsSettings ()
	{
		// Writes 1 minus the current value, so 1 becomes 0 and 0 becomes 1; the static field stays
		// as it was, so callers use the returned value.
		PlayerPrefs.SetInt("SFX", 1 - soundEffects);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("SFX");
	}
	public static int ToggleSaveBackgroundSoundSettings ()
	{
		PlayerPrefs.SetInt("BackgroundSound", 1 - background);
		PlayerPrefs.Save();
		return PlayerPrefs.GetInt("BackgroundSound");
	}
}
