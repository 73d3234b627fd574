/*
 * Holds shared game constants and the current game state, and exposes Instance set in Awake.
 */
using UnityEngine;
using System.Collections;

public class _GameManager : MonoBehaviour
{
    public const string RemoveAds_IAP_Key = "com.zalterel.removeads";

	public static _GameManager Instance;
    public const string Tutorial_key_Prefs = "Tutorial_Shown";
    public const string _RemoveAdPrefs = "RemoveAds";
    public eGameState currentGameState;

    void Awake()
    {
        // Time.timeScale is global and survives scene loads, so this undoes any pause left over
        // from the previous scene.
        Time.timeScale = 1;
        Instance = this;
    }

    /// <summary>
    /// Must be started with StartCoroutine; the wait uses scaled time, so it stalls while timeScale
    /// is 0.
    /// </summary>
    public IEnumerator Timer_To_Activate_Object(float time, GameObject go)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(true);
    }
}
