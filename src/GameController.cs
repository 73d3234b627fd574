/*
 * Ends a level: LevelSuccessFunc and LevelSuccessFunc1 pay coins and record stars from the
 * remaining Constant.health, LeveFailFunc shows the fail panel, and each stops the bike sounds and
 * background music. After a short delay, or immediately on failure, play is frozen by setting
 * Time.timeScale to 0. Update counts down from 500 seconds, and that countdown grades level 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public GameObject SuccessPanel, FailPanel, SuccessPanel1;
	public GameObject NextButton,Replay,ReplayLevel10;
	public GameObject star1,star2,star3,starparticles;
	public GameObject Thankyou;
	public Text scoreCoins;
    public const int levelVar1 = 0;
    /// <summary>
    /// Decreases by scaled frame time, so it stops counting once timeScale is 0.
    /// </summary>
    public float TimeLeft =500f;
	public GameObject[] ScoreTextLastLevel;
	public BikeControl bikeCon;
	int starsEarned=0;
	// Use this for initialization
	void Start ()
    {
        // Resets the shared Constant state, including health back to 1, when this component
        // starts.
        Constant.resetConstant();
        Constant.collision = 1;
	}

	// Update is called once per frame
	void Update ()
    {
		TimeLeft -= Time.deltaTime;
	}
	public void LevelSuccessFunc()
	{
		BikeControl.sound = true;
		// Constant.Ads is cleared only when ads have not been removed; a missing RemoveAds key
		// reads as 0.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0)
		{
			if(Constant.Ads)
			{
				Constant.Ads =false;
			}
		}
		FindObjectOfType<BikeControl> ().sounds.SetActive (false);
		AudioManager.instance.StopBgMusic ();
		AudioManager.instance.PlayLevelSuccessSound ();
		if(Constant.levelControllerVar > 1)
		{
			Thankyou.SetActive (true);
		}

		// The health bands decide the reward: 0.34 or less gives 50 coins and 1 star, over 0.34 to
		// below 1 gives 100 coins and 2 stars, and exactly 1 gives 150 coins and 3 stars. Any hit
		// at all drops out of the 3-star band.
		if (Constant.health <= 0.34f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 50);
			scoreCoins.text = "50";
			Constant.SetStars(Constant.levelControllerVar,1);
			star1.SetActive (true);
		}
		// Example: two hits leave about 0.66, which lands in this band for 100 coins and 2 stars,
		// while four hits leave about 0.32 and fall into the 1-star band.
		if (Constant.health < 1f && Constant.health > .34f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 100);
			scoreCoins.text = "100";
			Constant.SetStars(Constant.levelControllerVar,2);
			star2.SetActive (true);
		}
		if (Constant.health == 1f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 150);
			scoreCoins.text = "150";
			Constant.SetStars(Constant.levelControllerVar,3);
			star3.SetActive (true);
		}
		// Only on level 12: below 100 seconds left shows entry 2, between 100 and 300 shows entry
		// 1, and above 300 shows entry 0. Exactly 100 and exactly 300 show nothing.
		if(Constant.levelControllerVar == 12)
		{
			if(TimeLeft < 100)
			{
				ScoreTextLastLevel [2].SetActive (true);
			}
			if(TimeLeft >100 && TimeLeft < 300)
			{
				ScoreTextLastLevel [1].SetActive (true);
			}
			if(TimeLeft > 300)
			{
				ScoreTextLastLevel [0].SetActive (true);
			}
		}
		Debug.Log ("LevelSuccessFunction");
		SuccessPanel.SetActive(true);
		// LevelController holds the saved unlock count, and it grows only when the level just won
		// is the newest unlocked one. Example: with 3 stored and levelControllerVar 2, the sum is
		// 3, so 4 is saved; winning level 1 gives 2 and changes nothing.
		if (Constant.levelControllerVar + 1 == PlayerPrefs.GetInt ("LevelController"))
		{
			PlayerPrefs.SetInt ("LevelController", PlayerPrefs.GetInt ("LevelController") + 1);
			Debug.LogError ("Level Unlocked");
		}
		Invoke ("wait", 1f);

	}
	/// <summary>
	/// Restores full health, then freezes play with timeScale 0.
	/// </summary>
	public void wait()
	{
		Constant.health =1f;
		Time.timeScale =0f;
	}
	/// <summary>
	/// Pays the same coin and star bands as LevelSuccessFunc but also records starsEarned and shows
	/// ReplayLevel10 in place of Next and Replay. It does not unlock a level, show Thankyou or the
	/// level 12 texts, or change Constant.Ads.
	/// </summary>
	public void LevelSuccessFunc1()
	{
		BikeControl.sound = true;
		FindObjectOfType<BikeControl> ().sounds.SetActive (false);
		AudioManager.instance.StopBgMusic ();
		AudioManager.instance.PlayLevelSuccessSound ();
		if (Constant.health <= 0.34f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 50);
			scoreCoins.text = "50";
			starsEarned = 1;
			Constant.SetStars(Constant.levelControllerVar,1);
			star1.SetActive (true);
		}
		if (Constant.health < 1f && Constant.health > .34f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 100);
			scoreCoins.text = "100";
			Constant.SetStars(Constant.levelControllerVar,2);
			starsEarned = 2;
			star2.SetActive (true);
		}
		if (Constant.health == 1f)
		{
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") + 150);
			scoreCoins.text = "150";
			Constant.SetStars(Constant.levelControllerVar,3);
			starsEarned = 3;
			star3.SetActive (true);
		}
		ReplayLevel10.SetActive (true);
		NextButton.SetActive (false);
		Replay.SetActive (false);
        SuccessPanel.SetActive(true);
		Invoke ("wait", .5f);
	}

    public void LeveFailFunc()
    {
		// On level 6 the fail panel grades remaining health: exactly 1 shows entry 2, above 0.5
		// and below 1 shows entry 1, and below 0.5 shows entry 0. Exactly 0.5 shows nothing.
		if(Constant.levelControllerVar == 6)
		{
			if(Constant.health == 1f)
			{
				ScoreTextLastLevel [2].SetActive (true);
			}
			if(Constant.health < 1f && Constant.health > .5f)
			{
				ScoreTextLastLevel [1].SetActive (true);
			}
			if(Constant.health < 0.5f)
			{
				ScoreTextLastLevel [0].SetActive (true);
			}
		}
		BikeControl.sound = true;
		FindObjectOfType<BikeControl> ().sounds.SetActive (false);
		AudioManager.instance.StopBgMusic ();
        AudioManager.instance.PlayLevelFailSound();
		Invoke ("wait", .5f);
        FailPanel.SetActive(true);
        Time.timeScale = 0f;
    }
    /// <summary>
    /// Skips the intro camera sequence, then calls GamePlayUIController.Level3Obj.
    /// </summary>
    public void Close()
    {
		FindObjectOfType<CameraAnimationManager> ().close ();
		FindObjectOfType<GamePlayUIController> ().Level3Obj ();
    }
}
