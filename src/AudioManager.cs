/*
 * Plays named sound clips through a lazily created singleton, pooling AudioSource components on
 * the main camera. Every operation checks GameManager.IsPaused and uses one of two pools, so
 * sounds started during a pause are stopped, paused and resumed apart from gameplay sounds.
 * PlaySound looks a name up in the shared clip list first, then in the list for the current skin,
 * takes an idle source from the pool and returns the clip length. Pausing tags a source by setting
 * panStereo to 1 in the paused pool or -1 in the gameplay pool; 0 means untagged. Mute state lives
 * in NGUITools.soundVolume, and the pre-mute level is kept in _mutedVolume and PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;
    public List<AudioClip> dayOfTheDreadClips;
    public List<AudioClip> defaultClips;
    public List<AudioClip> sharedClips;

    /// <summary>
    /// Sources used while the game is not paused; reused when idle and untagged, and never removed.
    /// </summary>
    private List<AudioSource> _audioSources = new List<AudioSource>();
    /// <summary>
    /// Sources used while GameManager.IsPaused is true, so pausing or stopping gameplay audio
    /// leaves sounds started during the pause alone.
    /// </summary>
    private List<AudioSource> _pausedAudioSources = new List<AudioSource>();

    /// <summary>
    /// Frame number of the last PlaySound call, shared by all callers, which limits playback to one
    /// clip per frame.
    /// </summary>
    private static int _lastFramePlayedOn;

    /// <summary>
    /// Returns any AudioManager already in the scene, or else creates one on a hidden GameObject
    /// that is not saved; the result is cached in _instance.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;

                if (_instance == null)
                {
                    _instance = new GameObject("_AudioManager").AddComponent<AudioManager>();

                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Level to restore on UnMute; it starts at 1, so unmuting without an earlier Mute gives full
    /// volume.
    /// </summary>
    private static float _mutedVolume = 1f;

    public void Awake()
    {
        // Mute stores the volume from before muting, so the next launch starts unmuted at that
        // level; 1 when nothing was saved.
        NGUITools.soundVolume = PlayerPrefs.GetFloat("MutedSound", 1f);
    }

    //muting
    public static bool isMuted { get { return NGUITools.soundVolume == 0f; } }

    /// <summary>
    /// Saves the current level before zeroing it, then silences every source in both pools. A
    /// second Mute in a row saves 0, so a later UnMute restores 0.
    /// </summary>
    public static void Mute()
    {
        _mutedVolume = NGUITools.soundVolume;
        PlayerPrefs.SetFloat("MutedSound", _mutedVolume);
        PlayerPrefs.Save();
        NGUITools.soundVolume = 0f;

        Instance.UpdateVolume(true);
    }

    /// <summary>
    /// Restores the level saved by the last Mute and sets every pooled source to that level.
    /// </summary>
    public static void UnMute()
    {
        NGUITools.soundVolume = _mutedVolume;

        Instance.UpdateVolume(false);
    }

    /// <summary>
    /// Sets each source in both pools to 0 when muting, or to _mutedVolume otherwise. This replaces
    /// any per-call volume given to PlaySound: a clip played at 0.5 comes back at 1 after unmuting
    /// to 1.
    /// </summary>
    public void UpdateVolume(bool p_mute)
    {
        foreach (AudioSource a in _audioSources)
        {
            a.volume = (p_mute) ? 0f : _mutedVolume;
        }
        foreach (AudioSource a in _pausedAudioSources)
        {
            a.volume = (p_mute) ? 0f : _mutedVolume;
        }
    }

    /// <summary>
    /// Stops only the pool for the current pause state, then plays. Returns the clip length, or 0
    /// when nothing played.
    /// </summary>
    public static float StopAllAndPlay(string p_clipName, bool p_loop = false, float p_volume = 1f, float p_pitch = 1f)
    {
        StopAllSounds();
        return PlaySound(p_clipName, p_loop, p_volume, p_pitch);
    }
    /// <summary>
    /// Plays a sound effect and returns the length
    /// </summary>
    public static float PlaySound(string p_clipName, bool p_loop = false, float p_volume = 1f, float p_pitch = 1f)
    {
        // Only the first call in a frame plays; any later call in the same frame returns 0 without
        // playing, even for a different clip.
        if (_lastFramePlayedOn == Time.frameCount)
        {
            return 0f;
        }

        // The frame is claimed before the lookup, so a call with an unknown name still blocks
        // other sounds this frame.
        _lastFramePlayedOn = Time.frameCount;

        // Scales by the global level: 0.5 requested at soundVolume 0.8 plays at 0.4, and while
        // muted it plays at 0.
        p_volume *= NGUITools.soundVolume;

        // A shared clip wins over a skin clip with the same name; a result of 0 means no shared
        // match, so the skin list is tried.
        float returnValue = FindAudioSource(Instance.sharedClips, p_clipName, p_loop, p_volume, p_pitch);

        if (returnValue <= 0f)
        {
            // Only the Day of the Dread skin has its own list; every other skin uses defaultClips.
            if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
            {
                returnValue = FindAudioSource(Instance.dayOfTheDreadClips, p_clipName, p_loop, p_volume, p_pitch);
            }
            else
            {
                returnValue = FindAudioSource(Instance.defaultClips, p_clipName, p_loop, p_volume, p_pitch);
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Plays the first clip in the list whose name matches, on a pooled source, and returns its
    /// length in seconds. Returns 0 if no clip matches or the list is empty.
    /// </summary>
    static float FindAudioSource(List<AudioClip> audioClips, string name, bool p_loop = false, float p_volume = 1f, float p_pitch = 1f)
    {
        foreach (AudioClip a in audioClips)
        {
            if (a.name == name)
            {
                AudioSource m_audio = AvailableSource();
                m_audio.clip = a;
                m_audio.loop = p_loop;
                m_audio.volume = p_volume;
                m_audio.pitch = p_pitch;

                m_audio.Play();

                return a.length;
            }
        }

        return 0f;
    }

    public static AudioSource AvailableSource()
    {
        // Reuses an idle source from the current pool that no pause has marked; otherwise adds one
        // to the main camera. Pools only grow, and Camera.main must exist.
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                // A paused source is not playing, so the panStereo check is what keeps it from
                // being handed out and losing its resume tag.
                if (!a.isPlaying && a.panStereo == 0f)
                {
                    return a;
                }
            }

            AudioSource newAudioSource = Camera.main.gameObject.AddComponent<AudioSource>();
            Instance._pausedAudioSources.Add(newAudioSource);

            return newAudioSource;
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (!a.isPlaying && a.panStereo == 0f)
                {
                    return a;
                }
            }

            AudioSource newAudioSource = Camera.main.gameObject.AddComponent<AudioSource>();
            Instance._audioSources.Add(newAudioSource);
            return newAudioSource;
        }
    }

    /// <summary>
    /// Stops only the first source in the current pool whose clip has this name; other copies keep
    /// playing, and the other pool is untouched.
    /// </summary>
    public static void StopSound(string p_clipName)
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.clip.name == p_clipName)
                {
                    a.Stop();
                    break;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.clip.name == p_clipName)
                {
                    a.Stop();
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Stops every source in the current pool while the other pool keeps playing. Stop leaves
    /// panStereo as it was, so a paused source that is then stopped keeps its tag.
    /// </summary>
    public static void StopAllSounds()
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                a.Stop();
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                a.Stop();
            }
        }
    }

    /// <summary>
    /// Pauses the first playing source with this name and tags it with the pool's marker, so only
    /// ResumeSound under the same pause state will restart it.
    /// </summary>
    public static void PauseSound(string p_clipName)
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.clip.name == p_clipName && a.isPlaying)
                {
                    a.Pause();
                    a.panStereo = 1f;
                    break;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.clip.name == p_clipName && a.isPlaying)
                {
                    a.Pause();
                    a.panStereo = -1f;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Pauses and tags every playing source in the current pool; idle sources stay untagged and
    /// free for reuse.
    /// </summary>
    public static void PauseAllSounds()
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.isPlaying)
                {
                    a.Pause();
                    a.panStereo = 1f;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.isPlaying)
                {
                    a.Pause();
                    a.panStereo = -1f;
                }
            }
        }
    }

    /// <summary>
    /// Restarts only the first source whose tag matches the current pool, then clears the tag so
    /// AvailableSource can reuse it once it finishes.
    /// </summary>
    public static void ResumeSound(string p_clipName)
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.clip.name == p_clipName && a.panStereo == 1f)
                {
                    a.Play();
                    a.panStereo = 0f;
                    break;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.clip.name == p_clipName && a.panStereo == -1f)
                {
                    a.Play();
                    a.panStereo = 0f;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Restarts every tagged source in the current pool and clears its tag; sources in the other
    /// pool stay paused.
    /// </summary>
    public static void ResumeAllSounds()
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.panStereo == 1f)
                {
                    a.Play();
                    a.panStereo = 0f;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.panStereo == -1f)
                {
                    a.Play();
                    a.panStereo = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Checks only the pool for the current pause state, so a sound started while paused reads as
    /// not playing once the game unpauses.
    /// </summary>
    public static bool IsSoundPlaying(string p_clipName)
    {
        if (GameManager.IsPaused)
        {
            foreach (AudioSource a in Instance._pausedAudioSources)
            {
                if (a.isPlaying && a.clip.name == p_clipName)
                {
                    return true;
                }
            }
        }
        else
        {
            foreach (AudioSource a in Instance._audioSources)
            {
                if (a.isPlaying && a.clip.name == p_clipName)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
