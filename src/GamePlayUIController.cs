/*
 * Runs the in-game HUD and menus of a timed bike level. Start resets shared Constant state,
 * applies the saved language, sky and control mode, and picks the level's time limit and objective
 * screen. Each frame, Update counts TimeLeft down while Constant.time and Constant.time1 are both
 * true. It also offers a rewarded-video revive when Constant.health drops below 0.2, opens a time
 * store under ten seconds, and fails the level once time runs out. Pausing sets Time.timeScale to
 * 0 and Constant.time to false, and each resume path sets both back. Handlers swap panels, spend
 * coins, reload scenes and show interstitials.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using GameAnalyticsSDK;
public class GamePlayUIController : MonoBehaviour
{
	public GameObject PausePanel;
	public GameObject RevivePanel;
	/// <summary>
	/// Objective popups chosen by level in Level3Obj; indexes 0 to 4 are used, so the array needs
	/// at least five entries.
	/// </summary>
	public GameObject[] LevelObjectiveScreen;
	public GameObject GoBackLevel2Panel;
	public GameObject Loading;
	public GameObject SteeringImage;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject OrignalBrake;
	public GameObject Brake;
	public GameObject SettingImage;
	public GameObject DayNightPanel;
	public GameObject Modes2Panel;
	public GameObject Simple_tick;
	public GameObject Acc_tick;
	public GameObject Steer_tick;
	public GameObject Store;
	public GameObject ErrorPopup;
	public GameObject timerHide;
	public GameObject Healthhhhh;
	public Image healthh;

	/// <summary>
	/// Index 0 is the day sky and index 1 the night sky, as DayMode, NightMode and Start use them.
	/// </summary>
	public Material[] skybox;

	public BikeControl.BikeSounds bikeSounds;

	public float health = 1;
	public bool revive = true;


	public Text TimerText;
	/// <summary>
	/// Overwritten in Start with Constant.timeIncrease, so the inspector value only matters before
	/// Start runs.
	/// </summary>
	public float TimeLeft = 62;

	/// <summary>
	/// Gates the time store to one automatic opening; buying time or closing the store also clears
	/// it, so the store won't pop up again that run.
	/// </summary>
	public bool OneTime = true;
	public int counter;

	public Text totalcoins;

	public void reset()
	{
	}
	public void lis()
	{
	
	}
	public Text _Home;
	public Text _Next;
	public Text _Replay;
	public Text _Resume;
	public Text _Level_Success;
	public Text _Level_Fail;
	public Text _Control_Mode;
	public Text _Collision;
	public Text _Time;
	public Text _Loading;
	public Text _Back;
	public Text _Level_Success_Restart;
	public Text _Level_Success_Home;
	public Text _Level_Fail_Restart;
	public Text _Level_Fail_Home;
	public Text _Skip;
	public Text _Rewarded;
	public Text _Total;
	public Text _Sec;
	public Text _Sec1;
	public Text _Sec2;
	public Text _Last_level_Restart;
	public Text _ObjectiveL3;
	public Text _ObjectiveL4;
	public Text _ObjectiveL5;
	public Text _Paused;
	public Text _Objective1;
	public Text _Objective2;
	public Text _Objective3;
	public Text _Traffic;
	public Text _ThankYou;
	public void Level3Obj()
	{
		// Drops any other pending call of this method so the objective screen is shown only once
		// per Start.
		CancelInvoke("Level3Obj");
		// Each group freezes play the same way and differs only in which screen it opens: index 0
		// for levels 2, 3, 6, 9 and 12. Levels 0, 1 and any unlisted value open nothing and keep
		// playing.
		if (Constant.levelControllerVar == 2 || Constant.levelControllerVar == 3 ||  Constant.levelControllerVar == 9 || Constant.levelControllerVar == 6 || Constant.levelControllerVar == 12) {
			AudioManager.instance.StopAllSounds ();
			LevelObjectiveScreen [0].SetActive (true);
			Constant.time = false;
			Time.timeScale = 0;
		}
		// Levels 7 and 10 use screen 1.
		if (Constant.levelControllerVar == 7 || Constant.levelControllerVar == 10) {
			AudioManager.instance.StopAllSounds ();
			LevelObjectiveScreen [1].SetActive (true);
			Constant.time = false;
			Time.timeScale = 0;
		}
		// Levels 4, 8 and 11 use screen 2.
		if (Constant.levelControllerVar == 4|| Constant.levelControllerVar == 8 || Constant.levelControllerVar == 11) {
			AudioManager.instance.StopAllSounds ();
			LevelObjectiveScreen [2].SetActive (true);
			Constant.time = false;
			Time.timeScale = 0;
		}
		// Levels 5, 13 and 15, plus the other listed value, use screen 3.
		if (Constant.levelControllerVar == 5 || Constant.levelControllerVar == 2323 || Constant.levelControllerVar == 13 || Constant.levelControllerVar == 15) {
			AudioManager.instance.StopAllSounds ();
			LevelObjectiveScreen [3].SetActive (true);
			Constant.time = false;
			Time.timeScale = 0;
		}
		// Only level 14 uses screen 4; back3 closes whichever screen is open and resumes.
		if (Constant.levelControllerVar == 14) {
			AudioManager.instance.StopAllSounds ();
			LevelObjectiveScreen [4].SetActive (true);
			Constant.time = false;
			Time.timeScale = 0;
		}
	}
	// Use this for initialization
	void Start()
	{
		GameAnalytics.NewDesignEvent ("GamePlay");
		Constant.Ads = true;
		// Re-arms the single level-fail trigger in Update for this scene load.
		failOnetime = true;
		Constant.resetConstant ();
		Constant.time1 = true;
		// On a first run the key is only written as English and Change_Language is not called, so
		// labels keep the text set in the scene.
		if (!PlayerPrefs.HasKey("Language"))
		{
			PlayerPrefs.SetString("Language", "English");
		}
		else
		{
			Change_Language (PlayerPrefs.GetString ("Language"));
		}
	
		BikeControl.sound = false;
		// ModeDecider survives scene loads in Constant, so a night or rain choice made earlier is
		// reapplied here. Day mode needs no branch because the scene's own sky is kept.
		if (Constant.ModeDecider) {
			RenderSettings.skybox = skybox [1];
			RenderSettings.ambientLight = Color.HSVToRGB (0.12f, 0.12f, 0.23f);
		} 
	
		// ControlModeDecider is 0, 1 or 2 for Simple, Steering and Accel. Each of those writes the
		// value back and sets its matching Constant flag.
		if (Constant.ControlModeDecider == 0) {
			Simple ();
		}
		if (Constant.ControlModeDecider == 1) {
			Steering ();
		}
		if (Constant.ControlModeDecider == 2) {
			Accel ();
		}
		AudioManager.instance.PlayBgSound ();
		// Time.timeScale is global and persists across scene loads, so it is forced back to 1 in
		// case the previous scene was left paused.
		Time.timeScale = 1;

		// Each level sets its countdown in seconds. Level 3, for example, gets 123, which the
		// timer shows as 02:03, and its objective screen appears after 11.5 s of scaled game time.
		if (Constant.levelControllerVar == 0) {
			Constant.timeIncrease = 53;
		}
		if (Constant.levelControllerVar == 1) {
			Constant.timeIncrease = 183;
		}
		if (Constant.levelControllerVar == 2) {
			Invoke ("Level3Obj", 11.5f);
			Constant.timeIncrease = 113;
		}
		if (Constant.levelControllerVar == 3) {
			Invoke ("Level3Obj", 11.5f);
			Constant.timeIncrease = 123;
		}
		if (Constant.levelControllerVar == 4) {
			Invoke ("Level3Obj", 11.5f);
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 5) {
			Invoke ("Level3Obj", 11.5f);
			Constant.timeIncrease = 153;
		}
		if (Constant.levelControllerVar == 6) {
			Healthhhhh.SetActive (true);
			Invoke ("Level3Obj", 11.5f);
			timerHide.SetActive (true);
			// Level 6 halts the countdown through Constant.time, which any resume path re-enables.
			// Levels 7 to 15 instead clear Constant.time1, which only Start and back3 set back to
			// true, so their clock starts once the objective screen is dismissed.
			Constant.time = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 7) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 8) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 9) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 10) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 11) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			// Levels 11 and 14 leave timerHide off, unlike the other timed-out levels.
			timerHide.SetActive (false);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 12) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 13) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}
		if (Constant.levelControllerVar == 14) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (false);
			Constant.time1 = false;
			Constant.timeIncrease = 200;
		}
		if (Constant.levelControllerVar == 15) {
			Invoke ("Level3Obj", 11.5f);
			Healthhhhh.SetActive (true);
			timerHide.SetActive (true);
			Constant.time1 = false;
			Constant.timeIncrease = 323;
		}

		// The countdown starts from the level's limit. Any level outside 0 to 15 keeps whatever
		// Constant.timeIncrease already held.
		TimeLeft = Constant.timeIncrease;
		BikeSelectionUI.bikeNumber = 0;
		Invoke ("lis", 2);
	}

	public void NoForRevive()
	{
		Constant.time = true;
		Time.timeScale = 1;
		RevivePanel.SetActive (false);
		Store.SetActive (false);
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
	}

	public void YesForRevive()
	{
		// The open panel decides the reward. RewardedVideoCompleted grants health if the revive
		// panel was showing, or 30 seconds if the time store was.
		Constant.ReviveHealth = RevivePanel.activeSelf;
		Constant.ReviveTime = Store.activeSelf;
		Store.SetActive (false);
		RevivePanel.SetActive (false);
		// The panels close before the ad starts; the reward and the resume of play arrive through
		// the ad's completion event, in RewardedVideoCompleted.
		ConsoliAds.Instance.ShowRewardedVideo(2);
	}

	void OnEnable()
	{
		// Subscribing here and removing in OnDisable keeps the static ad event from calling back
		// into a disabled or destroyed controller.
		ConsoliAds.onRewardedVideoAdCompletedEvent += RewardedVideoCompleted;
	}

	void OnDisable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardedVideoCompleted;
	}

	/// <summary>
	/// Gives the reward of the offer that showed the video (full health for the revive, 30 seconds
	/// for the time store), then resumes play as NoForRevive does, music included.
	/// </summary>
	void RewardedVideoCompleted()
	{
		if (Constant.ReviveHealth) {
			Constant.health = 1f;
			healthh.fillAmount = Constant.health;
			Constant.ReviveHealth = false;
		}
		if (Constant.ReviveTime) {
			TimeLeft = 30;
			Constant.ReviveTime = false;
		}
		NoForRevive ();
		AudioManager.instance.PlayBgSound ();
	}

	public bool failOnetime;
	void Update()
	{

		// Offers a revive only when low health coincides with a ready rewarded video. Clearing
		// revive stops the panel from reopening every frame while health stays low.
		if (Constant.health < 0.2f && revive && ConsoliAds.Instance.IsRewardedVideoAvailable (2)) {
			Constant.ReviveHealth = true;
			AudioManager.instance.StopBgMusic ();
			AudioManager.instance.StopAllSounds ();
			Constant.time = false;
			RevivePanel.SetActive (true);
			Time.timeScale = 0;
			revive = false;

		}
		// Escape pauses without the interstitial that the Pause button shows.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 0;
			Constant.time = false;
			PausePanel.SetActive (true);
		}
		// Refreshed every frame so coin spending in Sec30/Sec60/Sec90 shows at once.
		totalcoins.text = PlayerPrefs.GetInt ("CoinsController").ToString ();
		if (Constant.time1 && Constant.time) 
		{
			// Scaled delta time is used, so the clock also stops whenever timeScale is 0.
			TimeLeft -= Time.deltaTime;
			Constant.timeLeft = TimeLeft;

			// Whole minutes and leftover seconds, two digits each. For example, 125.7 gives 2 and
			// 5, shown as 02:05.
			TimerText.text = ((int)TimeLeft / 60).ToString ("00") + ":" + ((int)TimeLeft % 60).ToString ("00");
			// The bands are strict, so at exactly 30 or 10 seconds no branch runs and the previous
			// color stays.
			if (TimeLeft > 30f) {
				TimerText.color = (Color.green);
			}
			if (TimeLeft > 10f && TimeLeft < 30f) {
				TimerText.color = (Color.yellow);

			}
			if (TimeLeft > 0f && TimeLeft < 10f) {
				
				// Opens the time store once, only if a rewarded video is ready. Otherwise the
				// check repeats each frame until the clock drops below zero or an ad becomes
				// available.
				if (OneTime) {
					Debug.Log ("Inn IFFFFFFFFFFFFFFFFFF");
					if (ConsoliAds.Instance.IsRewardedVideoAvailable (2)) {
					
						Constant.ReviveTime = true;
						Debug.Log ("Inn IFFFFFFFFFFFFFFFFFFddddddddddddddddddddddddd");
						
						Store.SetActive (true);
						Constant.time = false;
						Time.timeScale = 0;
						AudioManager.instance.StopBgMusic ();
						AudioManager.instance.StopAllSounds ();
						OneTime = false;
					}


				}
				TimerText.color = (Color.red);
			}
		}
		// Checked outside the timer gate so a clock already at zero still fails. failOnetime keeps
		// LeveFailFunc to a single call.
		if(TimeLeft <= 0f && failOnetime)
		{
			FindObjectOfType<GameController>().LeveFailFunc();
			failOnetime = false;
		}

	}

	public void Sec30()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		// Costs 100 coins from the CoinsController key and sets the clock to 30 seconds rather
		// than adding to it. With 250 coins, for example, 150 remain and the timer restarts at
		// 00:30.
		if (PlayerPrefs.GetInt ("CoinsController")>=100) {
			AudioManager.instance.PlayBgSound ();
			OneTime = false;
			Time.timeScale = 1;
			Constant.time = true;
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") - 100);
			reset ();
			TimeLeft = 30;
			Store.SetActive (false);
	
		} else 
		{
			// Without enough coins, play stays frozen behind the error popup. TimePopupCross1 is
			// the way back to play.
			FindObjectOfType<BikeControl> ().sounds.SetActive (false);
			AudioManager.instance.StopBgMusic ();
			ErrorPopup.SetActive (true);
		}
	}
	public void Sec60()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		// Same flow as Sec30 at 200 coins for 60 seconds.
		if (PlayerPrefs.GetInt ("CoinsController")>=200) {
			Time.timeScale = 1;
			AudioManager.instance.PlayBgSound ();
			Constant.time = true;

			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") - 200);
			OneTime = false;
			reset ();
			TimeLeft = 60;
			Store.SetActive (false);

		} 
		else 
		{
			FindObjectOfType<BikeControl> ().sounds.SetActive (false);
			AudioManager.instance.StopBgMusic ();
			ErrorPopup.SetActive (true);
		}
		}
	public void Sec90()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		// Same flow as Sec30 at 300 coins for 90 seconds.
		if (PlayerPrefs.GetInt ("CoinsController")>=300) {
			AudioManager.instance.PlayBgSound ();
			OneTime = false;
			Time.timeScale = 1;
			Constant.time = true; 
			PlayerPrefs.SetInt ("CoinsController", PlayerPrefs.GetInt ("CoinsController") - 300);
			reset ();
			TimeLeft = 90;
			Store.SetActive (false);

		} else 
		{
			FindObjectOfType<BikeControl> ().sounds.SetActive (false);
			AudioManager.instance.StopBgMusic ();
			ErrorPopup.SetActive (true);
		}

	}

	public void TimePopupCross() {

		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayBgSound ();
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		// Declining the store still clears OneTime, so it won't reopen this run.
		OneTime = false;
		Constant.time = true;
		Time.timeScale = 1;
		Store.SetActive (false);
	}

	public void TimePopupCross1() {
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayBgSound ();
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Constant.time = true;
		Time.timeScale = 1;
		ErrorPopup.SetActive (false);
		Store.SetActive (false);
	}
	public void Pause()
	{
		AudioManager.instance.StopAllSounds();
		Constant.time = false;
		PausePanel.SetActive (true);
		Time.timeScale = 0f;

		// A missing RemoveAds key reads as 0, so interstitials show until it is set to another
		// value.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (3);
		}

	}
	public void Resume()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		AudioManager.instance.PlayButtonSound();
		AudioManager.instance.PlayBgSound();
		Constant.time = true;
		PausePanel.SetActive (false);
		Time.timeScale = 1;
	}
	public void PauseRestart()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (3);
		}
		// Re-applies the current control mode before reloading. Constant.ControlModeDecider and
		// the mode flags carry into the new scene's Start.
		if (Constant.ControlModeDecider == 0) {
			Simple ();

		}
		if (Constant.ControlModeDecider == 1) {
			LeftButton.SetActive (false);
			RightButton.SetActive (false);
			Steering ();
		}
		if (Constant.ControlModeDecider == 2) {

			LeftButton.SetActive (false);
			RightButton.SetActive (false);

			Accel ();
		}

		// Must be reset before the load because Constant and Time.timeScale outlive the scene.
		Constant.time = true;
		Time.timeScale = 1;
		// SceneManager.LoadScene completes on the next frame, so the loading panel enabled after
		// it is visible until then.
		SceneManager.LoadScene ("SmallCity (Touch) 1");
		Loading.SetActive (true);
		AudioManager.instance.PlayButtonSound ();
		AudioManager.instance.PlayBgSound ();
	}
	public void Restart()
	{
		AudioManager.instance.PlayButtonSound ();
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Constant.time = true;
		Time.timeScale = 1;

		SceneManager.LoadScene ("SmallCity (Touch) 1");
		Loading.SetActive (true);
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (2);
		}
	}
	/// <summary>
	/// Called through Invoke one second after a mode change. Invoke runs on scaled time, so while
	/// timeScale is 0 it fires only after play resumes.
	/// </summary>
	public void wait()
	{
		Constant.time = true;
		Loading.SetActive (false);
	}
	public void Settings()
	{
		PausePanel.SetActive (false);
		Modes2Panel.SetActive (true);
	}
	public void ControllModes()
	{
		// Opening the control-mode picker freezes play; a mode button or back1 resumes it.
		Time.timeScale = 0;

		PausePanel.SetActive (false);
		SettingImage.SetActive (true);
		Modes2Panel.SetActive (false);
	}
	public void GamePlayModes()
	{
		Time.timeScale = 0;
		Modes2Panel.SetActive (false);
		PausePanel.SetActive (false);
		DayNightPanel.SetActive (true);
	}
	/// <summary>
	/// Each of the three mode methods turns on exactly one tick and one Constant mode flag.
	/// Steering shows the steering image and the original brake, and hides the left and right
	/// buttons.
	/// </summary>
	public void Steering()
	{
		Steer_tick.SetActive (true);
		Simple_tick.SetActive (false);
		Acc_tick.SetActive (false);
		Constant.ControlModeDecider = 1;

		Invoke ("wait", 1);
		Constant.Simple = false;
		Constant.Steer = true;
		Constant.Accel = false;
		Brake.SetActive (false);
		OrignalBrake.SetActive (true);

		SteeringImage.SetActive (true);

		LeftButton.SetActive (false);
		RightButton.SetActive (false);

	}
	/// <summary>
	/// Accel swaps in the other brake and shows neither the steering image nor the left and right
	/// buttons.
	/// </summary>
	public void Accel()
	{
		Steer_tick.SetActive (false);
		Simple_tick.SetActive (false);
		Acc_tick.SetActive (true);
		Constant.ControlModeDecider = 2;

		Invoke ("wait", 1);
		Constant.Simple = false;
		Constant.Steer = false;
		Constant.Accel = true;
		OrignalBrake.SetActive (false);
		Brake.SetActive (true);

		SteeringImage.SetActive (false);

		LeftButton.SetActive (false);
		RightButton.SetActive (false);

	}

	/// <summary>
	/// Simple is the only mode that shows the left and right buttons.
	/// </summary>
	public void Simple()
	{
		Steer_tick.SetActive (false);
		Simple_tick.SetActive (true);
		Acc_tick.SetActive (false);
		Constant.ControlModeDecider = 0;

		Invoke ("wait", 1);
		Constant.Simple = true;
		Constant.Steer = false;
		Constant.Accel = false;
		Brake.SetActive (false);
		OrignalBrake.SetActive (true);

		SteeringImage.SetActive (false);

		LeftButton.SetActive (true);
		RightButton.SetActive (true);
	}
	public void time()
	{
	}
	public void NextLevel()
	{
		AudioManager.instance.PlayButtonSound ();
		Time.timeScale = 1;
		Constant.time = true;
		// levelControllerVar moves to the next level. Both branches load the same scene.
		Constant.levelControllerVar++;
		// Levels above 9 get no different scene here. The level index alone tells the loaded scene
		// which content to enable.
		if(Constant.levelControllerVar > 9)
		{
			SceneManager.LoadScene ("SmallCity (Touch) 1");
		}
		else{
			SceneManager.LoadScene ("SmallCity (Touch) 1");
		}

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (2);
		}
	}

	public void ModeButtonClicked()
	{
		Constant.time = false;
		DayNightPanel.SetActive (true);


	}

	public void DayMode()
	{

		// ModeDecider false is read in Start as day, which keeps the scene's default sky.
		Constant.ModeDecider = false;
		Loading.SetActive (true);
		Invoke ("wait", 1);
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		AudioManager.instance.PlayBgSound ();
		Time.timeScale = 1;
		Constant.time = true;
		DayNightPanel.SetActive (false);
		SettingImage.SetActive (false);
		RenderSettings.skybox=skybox[0];
		RenderSettings.ambientLight = Color.white;

	}

	public void NightMode()
	{
		Constant.ModeDecider = true;
		Loading.SetActive (true);
		Invoke ("wait", 1);
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		AudioManager.instance.PlayBgSound ();
		Time.timeScale = 1;
		Constant.time = true;
		DayNightPanel.SetActive (false);
		SettingImage.SetActive (false);
		RenderSettings.skybox=skybox[1];
		// Same ambient color Start applies for night, so a chosen night looks the same after a
		// reload.
		RenderSettings.ambientLight = Color.HSVToRGB (0.12f, 0.12f, 0.23f);
	}

	public void RainMode()
	{
		// Rain sets the same ModeDecider as night but leaves the current sky and ambient. The
		// night sky appears only after the next scene load.
		Constant.ModeDecider = true;
		Loading.SetActive (true);
		Invoke ("wait", 1);
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		AudioManager.instance.PlayBgSound ();
		Time.timeScale = 1;
		Constant.time = true;
		DayNightPanel.SetActive (false);
		SettingImage.SetActive (false);
	}

	public void back()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Time.timeScale = 1;
		Constant.time = true;

		Modes2Panel.SetActive (false);
	}
	public void back1()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Time.timeScale = 1;
		Constant.time = true;

		PausePanel.SetActive (false);
		SettingImage.SetActive (false);
	}
	public void back2()
	{
		Modes2Panel.SetActive (true);
		DayNightPanel.SetActive (false);
	}

	public void back3()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Time.timeScale = 1;
		Constant.time = true;
		// Setting time1 here is what starts the countdown for levels 7 to 15 once their objective
		// screen is closed.
		Constant.time1 = true;

		for (int i = 0; i < LevelObjectiveScreen.Length; i++) {

			LevelObjectiveScreen [i].SetActive (false);
		}

	}
	public void GoBackLevel2()
	{
		if(Constant.MuteManager)
		{
			AudioManager.instance.PlayAllSounds ();
		}
		else {
			AudioManager.instance.StopAllSounds ();
		}
		Time.timeScale = 1;
		Constant.time = true;
		GoBackLevel2Panel.SetActive (false);

	}

	public void Home()
	{
		// Constant.exit is set before loading the main menu, for the menu scene to read.
		Constant.exit = true;
		AudioManager.instance.PlayButtonSound ();
		Constant.time = true;
	
		SceneManager.LoadScene ("MainMenu");

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (2);
		}
	}
	public void Change_Language(string language) {
		AudioManager.instance.PlayButtonSound ();
		// The choice goes to PlayerPrefs so the next Start re-applies it.
		Lean.Localization.LeanLocalization.CurrentLanguage = language;
		PlayerPrefs.SetString("Language", Lean.Localization.LeanLocalization.CurrentLanguage);
		Update_Text();
	}
	void Update_Text()
	{
		// Keys are looked up as given, and several are full English sentences. The same key, such
		// as Restart or Home, fills more than one label.
		_Next.text = Lean.Localization.LeanLocalization.GetTranslationText ("Next");
		_Back.text = Lean.Localization.LeanLocalization.GetTranslationText ("Back");
		_Time.text = Lean.Localization.LeanLocalization.GetTranslationText ("Time");
		_Collision.text = Lean.Localization.LeanLocalization.GetTranslationText ("Collision");
		_Resume.text = Lean.Localization.LeanLocalization.GetTranslationText ("Resume");
		_Home.text = Lean.Localization.LeanLocalization.GetTranslationText ("Home");
		_Replay.text = Lean.Localization.LeanLocalization.GetTranslationText ("Restart");
		_Control_Mode.text = Lean.Localization.LeanLocalization.GetTranslationText ("Control Modes");
		_Level_Success.text = Lean.Localization.LeanLocalization.GetTranslationText ("Level Success");
		_Level_Fail.text = Lean.Localization.LeanLocalization.GetTranslationText ("Level Fail");
		_Level_Success_Restart.text = Lean.Localization.LeanLocalization.GetTranslationText ("Restart");
		_Level_Fail_Restart.text = Lean.Localization.LeanLocalization.GetTranslationText ("Restart");
		_Level_Fail_Home.text = Lean.Localization.LeanLocalization.GetTranslationText ("Home");
		_Skip.text = Lean.Localization.LeanLocalization.GetTranslationText ("Skip");
		_Level_Success_Home.text =Lean.Localization.LeanLocalization.GetTranslationText ("Home");
		_Rewarded.text = Lean.Localization.LeanLocalization.GetTranslationText ("Rewarded");
		_Total.text = Lean.Localization.LeanLocalization.GetTranslationText ("Total");
		_Sec.text = Lean.Localization.LeanLocalization.GetTranslationText ("Seconds");
		_Sec1.text = Lean.Localization.LeanLocalization.GetTranslationText ("Seconds");
		_Sec2.text = Lean.Localization.LeanLocalization.GetTranslationText ("Seconds");
		_Last_level_Restart.text = Lean.Localization.LeanLocalization.GetTranslationText ("Restart");

		_ObjectiveL3.text =Lean.Localization.LeanLocalization.GetTranslationText ("Zombies Have invaded The City, Reach The Affected Area And Rescue The Survivors.");
		_ObjectiveL4.text = Lean.Localization.LeanLocalization.GetTranslationText ("Zombies Have Attacked The City People Need Help. Pick & Drop Victims To A Safe Point.");
		_ObjectiveL5.text = Lean.Localization.LeanLocalization.GetTranslationText ("Zombies Are Attacking, Drop Victims To A Safe Parking Location ASAP!");
		_Paused.text = Lean.Localization.LeanLocalization.GetTranslationText ("PAUSED");
		_Objective1.text = Lean.Localization.LeanLocalization.GetTranslationText ("Objective");
		_Objective2.text = Lean.Localization.LeanLocalization.GetTranslationText ("Objective");
		_Objective3.text = Lean.Localization.LeanLocalization.GetTranslationText ("Objective");
		_Traffic.text = Lean.Localization.LeanLocalization.GetTranslationText ("Traffic Is Blocked Due To Road Accident.");
		_ThankYou.text = Lean.Localization.LeanLocalization.GetTranslationText ("ThankYou");
	}
}
