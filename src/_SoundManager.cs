/*
 * Plays music and effects through the single AudioSource on this object. Background clips replace
 * the source's clip, while button and objective effects use PlayOneShot over whatever is playing.
 * While enabled it plays the complete or fail clip when the level-passed or level-failed event
 * fires.
 */
using UnityEngine;

public class _SoundManager : MonoBehaviour
{
    public static _SoundManager Instance;
    AudioSource _audioSource;

    [Header("BGMs")]
    [Space(10)]
    public AudioClip _levelCompleteSound;
    public AudioClip _levelFailSound;
    public AudioClip[] _gameplaySounds;

    [Header("--------------------------")]
    [Header("SFXs")]
    [Space(10)]
    public AudioClip _buttonClickSound;
    public AudioClip _objectiveAchieved;

    void Awake()
    {
        Instance = this;
        _audioSource = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        _EventManager.OnLevelPassed += Play_LevelComplete_Sound;
        _EventManager.OnLevelFailed += Play_LevelFailed_Sound;
    }

    /// <summary>
    /// Unsubscribing keeps the static events from calling this component after it is disabled or
    /// destroyed.
    /// </summary>
    void OnDisable()
    {
        _EventManager.OnLevelPassed -= Play_LevelComplete_Sound;
        _EventManager.OnLevelFailed -= Play_LevelFailed_Sound;
    }

    public void Play_ButtonClick_Sound()
    {
        _audioSource.PlayOneShot(_buttonClickSound);
    }

    void Play_LevelComplete_Sound()
    {
        // Stopping first cuts the gameplay track before the result clip starts.
        _audioSource.Stop();
        _audioSource.clip = _levelCompleteSound;
        _audioSource.Play();
    }

    void Play_LevelFailed_Sound()
    {
        _audioSource.Stop();
        _audioSource.clip = _levelFailSound;
        _audioSource.Play();
    }

    public void Play_Gameplay_Sound()
    {
        // The integer range excludes its upper bound, so with 3 clips the index is 0, 1 or 2.
        _audioSource.clip = _gameplaySounds[Random.Range(0, _gameplaySounds.Length)];
        _audioSource.Play();
    }

    /// <summary>
    /// Pass true to pause the current clip and false to call Play again.
    /// </summary>
    public void Pause_Resume_GameplaySounds(bool isPaused)
    {
        if (isPaused)
        {
            _audioSource.Pause();
        }
        else
        {
            _audioSource.Play();
        }
    }

    public void Objective_Achieved()
    {
        _audioSource.PlayOneShot(_objectiveAchieved);
    }
}
