/*
 * Plays sound effects and the background sources in awakeAudioSources only while the matching
 * static flag in MyAudioSettings equals 1. Awake publishes this component as instance and reloads
 * the background flag. Start then plays or pauses the background sources to match that flag.
 * UpdateValuesFromPrefs reloads both flags, and BgMusicCheck can then be called to apply the
 * background one.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
	public AudioSource[] awakeAudioSources;
	public AudioClip buttonClickSound;

	public static PlaySound instance;	

	void Awake ()
	{
		instance = this;
		
		if(PlayerPrefs.HasKey("BackgroundSound"))
		{
			MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
		}
	}
	void Start ()
	{
		BgMusicCheck();
		AudioListener.volume = 1;
	}
	
	/// <summary>
	/// A looping request plays the source's own clip. Otherwise the given clip is used, falling
	/// back to the source's clip, and nothing plays if neither is set.
	/// </summary>
	public static void PlayEffect(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
	{
		if(MyAudioSettings.soundEffects == 1)
		{
			if(loop)
			{
				audioSrc.Play();
			}
			else if(clip)
			{
				audioSrc.PlayOneShot(clip, volume);
			}
			else if(audioSrc.clip)
			{
				audioSrc.PlayOneShot(audioSrc.clip, volume);
			}
		}
	}
	
	public static void PlayOneShot(AudioSource audioSrc, AudioClip clip = null, float volume = 1, bool loop = false)
	{
		PlayEffect(audioSrc, clip, volume, loop);
	}
	
	public void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
	{
		if(MyAudioSettings.soundEffects == 1 && clip)
		{
			AudioSource.PlayClipAtPoint(clip, position, volume);
		}
	}
	
	public void BgMusicCheck()
	{
		if(MyAudioSettings.background == 1)
		{
			for (int i = 0; i < awakeAudioSources.Length; i++) {
				if(awakeAudioSources[i])
				{
					awakeAudioSources[i].Play();
				}
			}
		}
		else
		{
			for (int i = 0; i < awakeAudioSources.Length; i++) {
				if(awakeAudioSources[i])
					awakeAudioSources[i].Pause();
			}
		}
	}	
	public void PauseBgMusic()
	{
			for (int i = 0; i < awakeAudioSources.Length; i++) {
				if(awakeAudioSources[i])
					awakeAudioSources[i].Pause();
			}
	}
	
	public void PlayButtonSound ()
	{
		if(MyAudioSettings.soundEffects == 1 && buttonClickSound)
		{
			// The volume argument is soundEffects, which is 1 inside this branch.
			AudioSource.PlayClipAtPoint(buttonClickSound, this.transform.position, MyAudioSettings.soundEffects);
		}
	}
	public void UpdateValuesFromPrefs ()
	{
		if(PlayerPrefs.HasKey("BackgroundSound"))
		{
			MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
		}
		
		if(PlayerPrefs.HasKey("SFX"))
		{
			MyAudioSettings.soundEffects = PlayerPrefs.GetInt("SFX");
		}
	}
}
