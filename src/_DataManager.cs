/*
 * Wraps PlayerPrefs with typed properties for level progress, rating state, purchase multipliers,
 * booster flags, coins and bonus tracking. Instance is set in Awake, so the most recently awakened
 * copy wins. Every read falls back to 0 or false when its key is missing. Only CurrentLevelNo,
 * LevelsUnlocked and RateUs call PlayerPrefs.Save on write; the other setters leave their values
 * pending until Unity next saves prefs.
 */
using UnityEngine;

public class _DataManager : MonoBehaviour
{
	public static _DataManager Instance;

    void Awake()
    {
        Instance = this;
    }

    #region Level Fields Save/Retrive
    string _currentLevelNoPrefKey = "CurrentLevelNo";
    string _levelsUnlockedPrefKey = "LevelsUnlocked";

    public int CurrentLevelNo
    {
        get { return PlayerPrefs.GetInt(_currentLevelNoPrefKey, 0); }
        set { PlayerPrefs.SetInt(_currentLevelNoPrefKey, value); PlayerPrefs.Save(); }
    }

    public int LevelsUnlocked
    {
        get { return PlayerPrefs.GetInt(_levelsUnlockedPrefKey, 0); }
        // Only ever raises the stored value: with 3 stored, setting 2 is ignored and setting 5
        // stores 5.
        set { if (value > LevelsUnlocked) { PlayerPrefs.SetInt(_levelsUnlockedPrefKey, value); PlayerPrefs.Save(); } }
    }
    #endregion

    #region Rate Fields Save/Retrive
    string _rateUsPrefsKey = "Rate Us";

    public int RateUs
    {
        get { return PlayerPrefs.GetInt(_rateUsPrefsKey, 0); }
        set { PlayerPrefs.SetInt(_rateUsPrefsKey, value); PlayerPrefs.Save(); }
    }
    #endregion

    #region IAP Fields Save/Retrive
    const string ENEMYDAMAGE_MULTIPLIER_PREFS = "EnemyDamage_Multiplier";
    const string SPEED_MULTIPLIER_PREFS = "Speed_Multiplier";
    const string HEALTH_MULTIPLIER_PREFS = "Health_Multiplier";
    const string USE_TIMERBOOSTER_PREFS = "Timer_Booster";
    const string USE_SHIELDBOOSTER_PREFS = "Shield_Booster";

    /// <summary>
    /// These integer setters skip PlayerPrefs.Save.
    /// </summary>
    public int EnemyDamage_Multiplier
    {
        get { return PlayerPrefs.GetInt(ENEMYDAMAGE_MULTIPLIER_PREFS, 0); }
        set { PlayerPrefs.SetInt(ENEMYDAMAGE_MULTIPLIER_PREFS, value); }
    }

    public int Speed_Multiplier
    {
        get { return PlayerPrefs.GetInt(SPEED_MULTIPLIER_PREFS, 0); }
        set { PlayerPrefs.SetInt(SPEED_MULTIPLIER_PREFS, value); }
    }

    public int Health_Multiplier
    {
        get { return PlayerPrefs.GetInt(HEALTH_MULTIPLIER_PREFS, 0); }
        set { PlayerPrefs.SetInt(HEALTH_MULTIPLIER_PREFS, value); }
    }
    /// <summary>
    /// The flag is stored as 0 or 1; any nonzero stored value reads as true.
    /// </summary>
    public bool UseTimeBooster
    {
        get
        {
            if (PlayerPrefs.GetInt(USE_TIMERBOOSTER_PREFS, 0) == 0)
            {
                return false;
            }
            return true;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt(USE_TIMERBOOSTER_PREFS, 1);
            }
            else
                PlayerPrefs.SetInt(USE_TIMERBOOSTER_PREFS, 0);
        }

    }


    /// <summary>
    /// Uses the same 0 or 1 encoding as UseTimeBooster.
    /// </summary>
    public bool UseShieldBooster
    {
        get
        {
            if (PlayerPrefs.GetInt(USE_SHIELDBOOSTER_PREFS, 0) == 0)
            {
                return false;
            }
            return true;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt(USE_SHIELDBOOSTER_PREFS, 1);
            }
            else
                PlayerPrefs.SetInt(USE_SHIELDBOOSTER_PREFS, 0);
        }
    }

    const string COINS_PREFS = "CoinsController";
    public int Coins
    {
        get { return PlayerPrefs.GetInt(COINS_PREFS, 0); }
        set { PlayerPrefs.SetInt(COINS_PREFS, value); }
    }

    #endregion

    #region Bonus Fields Save/Retrieve
    /// <summary>
    /// Each bonus gets its own key built from this prefix, so id 4 is stored under "BONUS_4".
    /// </summary>
    const string BONUS = "BONUS_";
    const string _totalBonusPrefs = "Total_Bonus_Given";

    public void SET_BONUS_SHOWN(int _bonusId)
    {
        PlayerPrefs.SetInt(BONUS + _bonusId, 1);
    }

    /// <summary>
    /// A bonus never marked reads as not shown.
    /// </summary>
    public bool IS_BONUS_SHOWN(int _bonusId)
    {
        if (PlayerPrefs.GetInt(BONUS + _bonusId, 0) == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Kept as a plain counter, separate from the per-id flags.
    /// </summary>
    public int Total_Bonus_Given
    {
        get
        {
            return PlayerPrefs.GetInt(_totalBonusPrefs, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_totalBonusPrefs, value);
        }
    }
    #endregion
}
