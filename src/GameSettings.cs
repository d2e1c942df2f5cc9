/*
 * Loads the sound, music, song and quality choices from PlayerPrefs, repairs missing or
 * out-of-range values, and applies the quality level. The setters store new choices, and a quality
 * change takes effect at once.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
	public int soundSetting;
	public int musicSetting;
	public int songSetting;
	public int qualitySetting;
	/// <summary>
	/// Assigned in each Awake, so the most recently awakened instance is the one reached
	/// statically.
	/// </summary>
	public static GameSettings instance = null;

	void Awake()
	{
		instance = this;
		
		// 999 marks a missing key: it fails the range check, so the default is both stored and
		// used.
		soundSetting = PlayerPrefs.GetInt("sound", 999); 
		if (soundSetting < 0 || soundSetting > 1)
		{
		soundSetting = 1;
		PlayerPrefs.SetInt("sound", 1); 
		}
		
		musicSetting = PlayerPrefs.GetInt("music", 999); 
		if (musicSetting < 0 || musicSetting > 1)
		{
		PlayerPrefs.SetInt("music", 1); 
		musicSetting = 1;
		}
		
		songSetting = PlayerPrefs.GetInt("song", 999); 
		if (songSetting < 0 || songSetting > 20)
		{
		PlayerPrefs.SetInt("song", 0); 
		songSetting = 0;
		}
		
		qualitySetting = PlayerPrefs.GetInt("quality", 999); 
		if (qualitySetting < 0 || qualitySetting > 2)
		{
		PlayerPrefs.SetInt("quality", 1); 
		qualitySetting = 1;
		}

		GraphicsQuality();
	}
	
	public void SetSoundSetting(int soundSet)
	{
		soundSetting = soundSet; 
		PlayerPrefs.SetInt("sound", soundSet); 
	}
	
	public void SetMusicSetting(int musicSet)
	{
		musicSetting = musicSet; 
		PlayerPrefs.SetInt("music", musicSet); 
	}
	
	public void SetSongSetting(int songSet)
	{
		songSetting = songSet; 
		PlayerPrefs.SetInt("song", songSet); 
	}
	
	public void SetQualitySetting(int qualitySet)
	{
		qualitySetting = qualitySet; 
		PlayerPrefs.SetInt("quality", qualitySet);
		
		GraphicsQuality();
	}
	
	/// <summary>
	/// Values outside 0 to 2 leave the current quality level untouched, and the setters do no range
	/// check.
	/// </summary>
	void GraphicsQuality()
	{
		if (qualitySetting == 0)
		{
		QualitySettings.SetQualityLevel(0);
		}
		
		if (qualitySetting == 1)
		{
		QualitySettings.SetQualityLevel(1);
		}
		
		if (qualitySetting == 2)
		{
		QualitySettings.SetQualityLevel(2);
		}
	}
}
