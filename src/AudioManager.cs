/*
 * Plays game audio through the one AudioSource on this GameObject. The background clip is assigned
 * as that source's main clip, and short effects are layered over it with PlayOneShot, so they
 * never replace it. Start publishes the component as the static instance that other scripts call.
 * Overall loudness goes through AudioListener.volume, set from Constant.MuteManager at start and
 * by StopAllSounds and PlayAllSounds. That setting affects every source in the scene, not only
 * this one.
 */
using UnityEngine;

public enum eMenuSounds
{
    Main_Menu,
    Selection_Scene
}
/// <summary>
/// Members take implicit values from zero, so Level_1 is 0 and Level_10 is 9.
/// </summary>
public enum eLevelSelect
{
    Level_1,
    Level_2,
    Level_3,
    Level_4,
    Level_5,
    Level_6,
    Level_7,
    Level_8,
    Level_9,
    Level_10,
}
public enum eGameplaySounds
{
    Level_Failed, 
    Level_Passed
}
public enum eOtherSounds
{
    Button,
    Panel_Swipe,
}
public class AudioManager : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip GPbgSound, MMbgSound, buttonSound, levelCompleteSound, LevelFailSound, CollisionSound, CivilianDeadSound, BrakeSound, Female, Male, Zombie, CivilianMale, CivilianFemale, CivilianFemaleHelp, CivilianMaleHelp, CivilianHurryUp;
    public static AudioManager instance;
    void Start()
    {
        // A true Constant.MuteManager means sound on, giving listener volume 1; false gives 0.
        if (Constant.MuteManager)
        {
            AudioListener.volume = 1f;
        }
        else if (!Constant.MuteManager)
        {
            AudioListener.volume = 0;
        }
        // The instance is assigned before the AudioSource lookup, so it is published even when no
        // source exists; in that case each guarded Play method does nothing.
        instance = this;
        if (GetComponent<AudioSource>())
        {
            audioSource = GetComponent<AudioSource>();
            PlayBgSound();
        }
        
    }


    // Update is called once per frame
     void Update()
    {
    }

    /// <summary>
    /// Replaces the source's main clip with GPbgSound and starts it, and the same source carries
    /// every one-shot effect.
    /// </summary>
    public void PlayBgSound()
    {
        if (audioSource)
        {
			audioSource.clip = GPbgSound;
			audioSource.Play();
        }

    }

	/// <summary>
	/// Plays any caller-supplied clip over the main clip without changing audioSource.clip.
	/// </summary>
	public void PlayOneShotSound(AudioClip ac)
	{
		if(audioSource)
		{
			audioSource.PlayOneShot(ac);
		}

	}

    public void PlayButtonSound()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(buttonSound);
        }
    }

    public void PlayFemaleScreem()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(Female);
        }
    }

    public void PlayMaleScreem()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(Male);
        }
    }

    public void PlayZombieScreem()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(Zombie);
        }
    }

    public void PlayCivilianMale()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CivilianMale);
        }
    }

    public void PlayCivilianFemale()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CivilianFemale);
        }
    }
    public void PlayCivilianFemaleHelp()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CivilianFemaleHelp);
        }
    }
    public void PlayCivilianMaleHelp()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CivilianMaleHelp);
        }
    }

    public void PlayCivilianHurryUp()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CivilianHurryUp);
        }
    }

    /// <summary>
    /// Stops the shared source, which is the one playing the background clip.
    /// </summary>
    public void StopRainSound()
    {
		audioSource.Stop();
    }

    public void PlayBrakeSound()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(BrakeSound);
        }
    }

    public void PlayLevelSuccessSound()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(levelCompleteSound);
        }
    }

    public void PlayLevelFailSound()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(LevelFailSound);
        }
    }

    public void PlayCollisionSound()
    {
        if (audioSource)
        {
            audioSource.PlayOneShot(CollisionSound);
        }
    }
    public void StopBgMusic()
    {
        Debug.Log("kgoijkl");
        audioSource.Stop();
    }
    /// <summary>
    /// Reassigns GPbgSound before playing, so music resumes even if another clip had been assigned
    /// to the source.
    /// </summary>
    public void ResumeBgMusic()
    {
        audioSource.clip = GPbgSound;
        audioSource.Play();
    }

    /// <summary>
    /// Zeroes the global listener volume, silencing every AudioSource in the scene; PlayAllSounds
    /// restores it to 1.
    /// </summary>
    public void StopAllSounds()
    {
        AudioListener.volume = 0f;
    }

    public void PlayAllSounds()
    {
        AudioListener.volume = 1f;
    }

}
