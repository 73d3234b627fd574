/*
 * Persistent singleton that hosts static Action events for pause, level pass and fail, checkpoints
 * and enemy targeting. Each event starts as an empty delegate, so it can be invoked with no
 * subscribers.
 */
using UnityEngine;
using System;
using _CustomUtilities;

/// <summary>
/// Because the events are static, subscribers reach them without going through Instance.
/// </summary>
public class _EventManager : PersistentSingleton<_EventManager>
{
    public int _winCounter;

	public static System.Action<bool> OnGamePaused = delegate(bool a){};
    public static System.Action OnLevelPassed = delegate() { };
    public static System.Action OnLevelFailed = delegate() { };
    public static System.Action OnCheckpointAchieved = delegate() { };
    public static System.Action<bool> OnEnemyTargetLocated = delegate(bool a){};
}
