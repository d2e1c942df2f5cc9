/*
 * Gives the rest of the game static calls for sound effects, menu music, a cycling song list and a
 * held beam sound. Awake collects the AudioSources on the scene objects named Sounds, Songs and
 * MenuMusic into static fields, so it must run before any static method is called. The last
 * instance to wake is the one stored. Playback is gated by GameSettings, where a value of 1 means
 * on. Several callers share the beam sound through a counter, and its fade-out runs on the stored
 * instance through repeated invokes.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class SoundControl : MonoBehaviour
{
    private static AudioSource[] sounds;
    private static AudioSource[] songs;
    private static AudioSource menuMusic;
    /// <summary>
    /// Indices into sounds; PlayRandomExplosion picks one of these seven entries.
    /// </summary>
    private static int[] explosionSounds;
    /// <summary>
    /// Number of BeamSoundOn calls not yet matched by BeamSoundOff. Only the step from 0 to 1
    /// starts the sound, and only the step from 1 to 0 starts the fade.
    /// </summary>
    private static int beamSoundCount;
    private float audioVolume;

    private static SoundControl instance;
    /// <summary>
    /// True while at least one caller wants the beam. VolumeFade reads it when a fade ends to
    /// decide whether to restart the sound.
    /// </summary>
    private static bool beamActive;
    /// <summary>
    /// True while VolumeFade is lowering sounds[18]. BeamSoundOn does not start the sound while a
    /// fade is running.
    /// </summary>
    private static bool fadeActive;

    //-----------------------------------------------------------------------
    private void Awake()
    {
        instance = this;

        sounds = GameObject.Find("Sounds").GetComponents<AudioSource>();
        menuMusic = GameObject.Find("MenuMusic").GetComponent<AudioSource>();

        // This source keeps playing while the AudioListener is paused.
        sounds[11].ignoreListenerPause = true;

        songs = GameObject.Find("Songs").GetComponents<AudioSource>();

        beamSoundCount = 0;
        beamActive = false;
        fadeActive = false;

        explosionSounds = new int[7];
        explosionSounds[0] = 6;
        explosionSounds[1] = 7;
        explosionSounds[2] = 8;
        explosionSounds[3] = 9;
        explosionSounds[4] = 22;
        explosionSounds[5] = 23;
        explosionSounds[6] = 24;
    }
    //-----------------------------------------------------------------------
    public static void Play(int soundIndex)
    {
        if (GameSettings.instance.soundSetting == 1)
            sounds[soundIndex].Play();
    }
    //-----------------------------------------------------------------------
    public static void PlayMenuMusic()
    {
        if (GameSettings.instance.musicSetting == 1)
            if (menuMusic.isPlaying == false)
                menuMusic.Play();
    }
    //-----------------------------------------------------------------------
    public static void StopMenuMusic()
    {
        menuMusic.Stop();
    }
    //-----------------------------------------------------------------------
    public static void PlayNextSong()
    {
        if (GameSettings.instance.musicSetting == 1)
        {
            // songSetting is 1-based, and stepping past the last song wraps to the first. With 3
            // songs and setting 3, 4 > 3 sets it to 1 and songs[0] plays; a setting of 0 becomes
            // 1.
            if (GameSettings.instance.songSetting + 1 > songs.Length)
            {
                GameSettings.instance.SetSongSetting(1);
            }
            else
            {
                GameSettings.instance.SetSongSetting(GameSettings.instance.songSetting + 1);
            }

            songs[GameSettings.instance.songSetting - 1].Play();
        }
    }
    //-----------------------------------------------------------------------
    public static void StopSong()
    {
        // A setting below 1 means no song has been chosen, so nothing is indexed.
        if (GameSettings.instance.songSetting >= 1)
            songs[GameSettings.instance.songSetting - 1].Stop();
    }
    //-----------------------------------------------------------------------
    public static void Stop(int soundIndex)
    {
        sounds[soundIndex].Stop();
    }
    //-----------------------------------------------------------------------
    public static void StopSounds()
    {
        // Menu music is left running; only the effect sources and the current song stop.
        foreach (AudioSource s in sounds)
            s.Stop();

        StopSong();
    }
    //-----------------------------------------------------------------------
    public static void PlayRandomExplosion()
    {
        if (GameSettings.instance.soundSetting == 1)
        {
            // The integer overload excludes the upper bound, so 0 to 6 covers all seven table
            // entries.
            int randomIndex = Random.Range(0, 7);
            sounds[explosionSounds[randomIndex]].Play();
        }
    }
    //-----------------------------------------------------------------------
    public static void BeamSoundOn()
    {
        // Only the first caller plays the sound; later callers just raise the count. If a fade is
        // still running, beamActive makes VolumeFade restart the sound when the fade ends.
        if (beamSoundCount == 0)
        {
            beamActive = true;

            if (fadeActive == false)
            {
                if (GameSettings.instance.soundSetting == 1)
                    sounds[18].Play();
            }
        }
        beamSoundCount++;
    }
    //-----------------------------------------------------------------------
    public static void BeamSoundOff()
    {
        // Extra Off calls at a count of zero are ignored, so the count cannot go negative.
        if (beamSoundCount != 0)
        {
            if (beamSoundCount == 1)
            {
                // The fade runs, and holds the sound back, only when sound is on.
                if (GameSettings.instance.soundSetting == 1)
                {
                    fadeActive = true;
                    // Lowers the volume every 0.005 s, starting almost at once, until VolumeFade
                    // cancels it.
                    instance.InvokeRepeating("VolumeFade", 0.001f, 0.005f);
                }

                beamActive = false;
            }
            beamSoundCount--;
        }
    }
    //-----------------------------------------------------------------------
    private void VolumeFade()
    {
        // Each call drops the volume by 0.04. From 0.75 this takes 19 calls: after 18 steps 0.03
        // is still above zero, and the 19th step goes below it.
        audioVolume = sounds[18].volume;
        audioVolume -= 0.04f;

        if (audioVolume > 0.0f)
            sounds[18].volume = audioVolume;
        else
        {
            fadeActive = false;

            if (beamActive == false)
            {
                sounds[18].Stop();
                // The volume is restored so the next play starts at the usual level.
                sounds[18].volume = 0.75f;
            }
            else
            {
                sounds[18].Stop();
                sounds[18].volume = 0.75f;
                sounds[18].Play();
            }

            // CancelInvoke with no name stops every pending invoke on this component, including
            // the repeating VolumeFade.
            CancelInvoke();
        }
    }
}
