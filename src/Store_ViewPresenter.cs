/*
 * Mirrors booster multipliers and the shield and timer flags between this presenter and
 * _DataManager.Instance. Start copies the values in, then calls Update_Values to write them
 * straight back, so the round trip leaves the data manager unchanged. BuyBooster compares the
 * player's coins with a Store_Item's price. When the player is short, it hides the booster panel
 * and opens the real-currency panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_ViewPresenter : MonoBehaviour
{


    [Header("Daily Bonuses")]
    [Space(6)]


    [HideInInspector]
    public bool _useHealthBooster = false;
    [HideInInspector]
    public bool _useSpeedBooster = false;
    [HideInInspector]
    public bool _useEnemyDamageBooster = false;
    [HideInInspector]
    public bool _useShieldBooster = false;
    [HideInInspector]
    public bool _useTimerBooster = false;

    [HideInInspector]
    public int _healthMultiplier = 0;
    [HideInInspector]
    public int _speedMultiplier = 0;
    [HideInInspector]
    public int _enemyDamageMultiplier = 0;
    [Header("PANELS")]
    public GameObject Booster_Panel = null;
    public GameObject RealCurrency_Panel = null;

	// Use this for initialization
	void Start () {
        // Only the shield and timer flags are loaded here; the health, speed and enemy-damage use
        // flags keep their false defaults.
        if (_DataManager.Instance != null)
        {
            _healthMultiplier = _DataManager.Instance.Health_Multiplier;
            _speedMultiplier = _DataManager.Instance.Speed_Multiplier;
            _enemyDamageMultiplier = _DataManager.Instance.EnemyDamage_Multiplier;

            _useShieldBooster = _DataManager.Instance.UseShieldBooster;
            _useTimerBooster = _DataManager.Instance.UseTimeBooster;
        }
        Update_Values();
	}


    /// <summary>
    /// Pushes the local fields into _DataManager; when no data manager exists, the call does
    /// nothing and the values live only on this component.
    /// </summary>
    public void Update_Values()
    {
        if (_DataManager.Instance != null)
        {
            _DataManager.Instance.Health_Multiplier = _healthMultiplier;
            _DataManager.Instance.Speed_Multiplier = _speedMultiplier;
            _DataManager.Instance.EnemyDamage_Multiplier = _enemyDamageMultiplier;

            _DataManager.Instance.UseShieldBooster = _useShieldBooster;
            _DataManager.Instance.UseTimeBooster = _useTimerBooster;
        }
    }

    public void BuyBooster(Store_Item obj)
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();

        #region IAP && COINS

        // A strict comparison: with 100 coins and a price of 100 the panels stay as they are, and
        // no coins are deducted in this method.
        if (_DataManager.Instance.Coins < obj.price)
        {
            Booster_Panel.SetActive(false);
            RealCurrency_Panel.SetActive(true);
        }
        #endregion
    }

    /// <summary>
    /// Only plays the click sound; no panel or value changes here.
    /// </summary>
    public void On_Back_Pressed()
    {
        _SoundManager.Instance.Play_ButtonClick_Sound();
    }
	
	
}
