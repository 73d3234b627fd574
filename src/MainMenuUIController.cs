/*
 * Runs the main menu scene. On start it restores saved settings, and it switches between the title
 * view and the bike-selection view, where each bike shows lock, buy and price overlays. It also
 * opens and closes the store, option, sound, language and control-mode panels and handles the
 * Escape exit prompt. State is shared through static fields on Constant (control mode, mute flag,
 * exit flag), through BikeSelectionUI.bikeNumber, and through PlayerPrefs keys such as Bike2 to
 * Bike8, Language and RemoveAds. Start sets the tick marks and language from the saved values.
 * Change_Language then passes a language to LeanLocalization and refreshes every label through
 * Update_Text. Most public methods play the button sound and toggle which panels are active.
 */
using DG.Tweening;
using GameAnalyticsSDK;
using Lean.Localization;
using ConsoliHelpers.Advertisement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuUIController : MonoBehaviour
{

	public GameObject MainMenuPlayButton;
	public GameObject BikeSelectionNextButton;
	public GameObject RateUsButton;
	public GameObject MoreAppsButton;
	public GameObject ForwardArrow;
	public GameObject BackwardArrow;
	public GameObject BackButton;

	public GameObject LaodingMM;
	public GameObject Store;
	public GameObject Option;

	/// <summary>
	/// Lock, buy and price objects are numbered by their PlayerPrefs key, not by bike index: Play
	/// shows BikeLockN, BuyN and BikeNPrice for bike index N-1.
	/// </summary>
	public GameObject BikeLock2, Buy2, Buy3, Buy4, Buy5, Buy6, Buy7, Buy8;
	public GameObject BikeLock3, BikeLock4, BikeLock5, BikeLock6, BikeLock7, BikeLock8;
	public GameObject Bike2Price, Bike3Price, Bike4Price, Bike5Price, Bike6Price, Bike7Price, Bike8Price;
	public GameObject Key1EscapePopuP;
	public GameObject languageSetting;
	public GameObject MenuBikes;
	/// <summary>
	/// Indexed by BikeSelectionUI.bikeNumber. Start hides every entry and Play shows the current
	/// one, so the array must cover every index that value can take; Play handles indices up to 7.
	/// </summary>
	public GameObject[] BikesSpecifications;
	/// <summary>
	/// Language check marks. Change_Language uses indices 0 to 10, with Spanish at 0 and English at
	/// 10, so the array needs at least eleven entries.
	/// </summary>
	public GameObject[] Tick;
	public GameObject BGimage;
	public GameObject OptionPanel;
	public GameObject SoundPanel;
	public GameObject PressedSound;
	public GameObject UnpressedSound;
	public GameObject logo;
	public GameObject storePanel;
	public GameObject inapp;
	public GameObject removeAds;
	public GameObject restore;
	public GameObject ControlModePanel;
	public GameObject simpletick;
	public GameObject acceltick;
	public GameObject steertick;

	public Text _playText;
	public Text _optionText;
	public Text _StoreText;
	public Text _MoreApps, _RateUs, _Next, _Back, _Vehicle_Select;
	public Text _Handle, _Handle1, _Handle2;
	public Text _Speed, _Speed1, _Speed2;
	public Text _Brake, _Brake1, _Brake2;
	public Text _Buy, _Buy1;
	public Text _yes, _No, _Would_You_Like_to_Exit, _Ok, _You_Dont_Have_Enough_Coins;
	public Text _Buy_yes;
	public Text _Buy_No;
	public Text _Would_You_Like_To_Buy_This_Car;
	public Text _Level_Selection_Back, _Level_Selection_playText;
	public Text _Language_Setting, _Sound_Setting, _Language_Back;
	public Text _Bike, _Bike1, _Coins, _Price, _Hands, _Buy_For_Inapp;
	public Text _Coins1, _Price1, _Hands1, _Buy_For_Inapp1;
	public Text _Coins2, _Price2, _Hands2, _Buy_For_Inapp2;
	public Text _Restore, _Free_Mode, _Remove_Ads, _Control_Mode, _Loading;
	public Text _ChooseYourBestLevel, _LevelSelections;


	// Use this for initialization
	void Start()
	{
		// Sends an analytics design event each time the menu scene starts.
		GameAnalytics.NewDesignEvent("Main Menu");
		// All specification panels start hidden, and Play later reveals the one for the current
		// bike.
		for (int i = 0; i < BikesSpecifications.Length; i++)
		{
			BikesSpecifications[i].SetActive(false);
		}
		// Restores the saved control mode. A value other than 0, 1 or 2 leaves all three ticks as
		// the scene set them. Steer and Accel also play the button sound here, while Simple does
		// not.
		if (Constant.ControlModeDecider == 0)
		{
			Simple();
		}
		if (Constant.ControlModeDecider == 1)
		{
			Steer();
		}
		if (Constant.ControlModeDecider == 2)
		{
			Accel();
		}
		// When MuteManager is true, the UnpressedSound object is shown, which matches the state
		// PressedSounds leaves behind. When it is false, the objects match what UnpressedSounds
		// leaves.
		if (Constant.MuteManager)
		{
			UnpressedSound.SetActive(true);
			PressedSound.SetActive(false);
		}
		else
		{
			UnpressedSound.SetActive(false);
			PressedSound.SetActive(true);
		}
		// Seeds only the first two bike keys as locked. The later keys are not written here, but
		// GetInt returns 0 for a missing key, so Play treats those bikes as locked too.
		if (!PlayerPrefs.HasKey("Bike2"))
		{
			PlayerPrefs.SetInt("Bike2", 0);
		}
		if (!PlayerPrefs.HasKey("Bike3"))
		{
			PlayerPrefs.SetInt("Bike3", 0);
		}

		// On the first run, only the English tick is set and the preference saved. Change_Language
		// is not called, so LeanLocalization and the labels keep their scene state until a
		// language is picked.
		if (!PlayerPrefs.HasKey("Language"))
		{
			Tick[10].SetActive(true);
			PlayerPrefs.SetString("Language", "English");
		}
		else
		{
			Change_Language(PlayerPrefs.GetString("Language"));
		}
	}

	void Update()
	{
		// Escape is ignored once Play has cleared Constant.exit. The empty branch below also
		// ignores it while the store or option panel is open.
		if (Constant.exit)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (storePanel.activeSelf || OptionPanel.activeSelf)
				{
				}
				else
				{
					// A RemoveAds value of 0, which includes a missing key, shows an interstitial
					// before the exit popup. The bike menu is hidden so the popup appears on its
					// own.
					if (PlayerPrefs.GetInt("RemoveAds") == 0)
					{
						ConsoliAds.Instance.ShowInterstitial(0);
					}
					MenuBikes.SetActive(false);
					Key1EscapePopuP.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Dismisses the exit popup and restores the bike menu that Update hid.
	/// </summary>
	public void NoForEscape()
	{
		MenuBikes.SetActive(true);
		AudioManager.instance.PlayButtonSound();
		Key1EscapePopuP.SetActive(false);
	}
	public void YesForEscape()
	{
		AudioManager.instance.PlayButtonSound();
		Application.Quit();
	}
	/// <summary>
	/// Switches from the title view to bike selection. It hides the title-only items, turns off
	/// Escape handling, and shows the specification panel for BikeSelectionUI.bikeNumber.
	/// </summary>
	public void Play()
	{
		removeAds.SetActive(false);
		restore.SetActive(false);
		logo.SetActive(false);
		Constant.exit = false;
		BGimage.SetActive(true);
		BikesSpecifications[BikeSelectionUI.bikeNumber].SetActive(true);
		Debug.Log("play");
		AudioManager.instance.PlayButtonSound();
		// For each of the keys Bike2 to Bike8, a value of 0 means locked and any other value means
		// unlocked.
		int _Bike2 = PlayerPrefs.GetInt("Bike2");
		int _Bike3 = PlayerPrefs.GetInt("Bike3");
		int _Bike4 = PlayerPrefs.GetInt("Bike4");
		int _Bike5 = PlayerPrefs.GetInt("Bike5");
		int _Bike6 = PlayerPrefs.GetInt("Bike6");
		int _Bike7 = PlayerPrefs.GetInt("Bike7");
		int _Bike8 = PlayerPrefs.GetInt("Bike8");
		// Only the block whose index matches runs, and bike index N checks key Bike(N+1). For
		// example, index 3 reads Bike4: if that is 0, the lock, buy button and price for bike 4
		// are shown, otherwise all three are hidden. Index 0 has no key and no lock block.
		if (BikeSelectionUI.bikeNumber == 1)
		{
			if (_Bike2 == 0)
			{
				BikeLock2.SetActive(true);
				Buy2.SetActive(true);
				Bike2Price.SetActive(true);
			}
			else
			{
				BikeLock2.SetActive(false);
				Buy2.SetActive(false);
				Bike2Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 2)
		{
			if (_Bike3 == 0)
			{
				BikeLock3.SetActive(true);
				Buy3.SetActive(true);
				Bike3Price.SetActive(true);
			}
			else
			{
				BikeLock3.SetActive(false);
				Buy3.SetActive(false);
				Bike3Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 3)
		{
			if (_Bike4 == 0)
			{
				BikeLock4.SetActive(true);
				Buy4.SetActive(true);
				Bike4Price.SetActive(true);
			}
			else
			{
				BikeLock4.SetActive(false);
				Buy4.SetActive(false);
				Bike4Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 4)
		{
			if (_Bike5 == 0)
			{
				BikeLock5.SetActive(true);
				Buy5.SetActive(true);
				Bike5Price.SetActive(true);
			}
			else
			{
				BikeLock5.SetActive(false);
				Buy5.SetActive(false);
				Bike5Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 5)
		{
			if (_Bike6 == 0)
			{
				BikeLock6.SetActive(true);
				Buy6.SetActive(true);
				Bike6Price.SetActive(true);
			}
			else
			{
				BikeLock6.SetActive(false);
				Buy6.SetActive(false);
				Bike6Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 6)
		{
			if (_Bike7 == 0)
			{
				BikeLock7.SetActive(true);
				Buy7.SetActive(true);
				Bike7Price.SetActive(true);
			}
			else
			{
				BikeLock7.SetActive(false);
				Buy7.SetActive(false);
				Bike7Price.SetActive(false);
			}
		}
		if (BikeSelectionUI.bikeNumber == 7)
		{
			if (_Bike8 == 0)
			{
				BikeLock8.SetActive(true);
				Buy8.SetActive(true);
				Bike8Price.SetActive(true);
			}
			else
			{
				BikeLock8.SetActive(false);
				Buy8.SetActive(false);
				Bike8Price.SetActive(false);
			}
		}
		// Indices 0 and 1 keep the forward arrow; from index 2 upward it stays only before the
		// last bike (index 7), and the backward arrow is shown.
		if (BikeSelectionUI.bikeNumber < 2)
		{
			BikeSelectionNextButton.SetActive(true);
			MainMenuPlayButton.SetActive(false);
			BackButton.SetActive(true);
			ForwardArrow.SetActive(true);
			BackwardArrow.SetActive(true);
			RateUsButton.SetActive(false);
			MoreAppsButton.SetActive(false);
			Store.SetActive(false);
			Option.SetActive(false);

			// Overrides the BackwardArrow value set just above: index 0 hides it and index 1 shows
			// it.
			if (BikeSelectionUI.bikeNumber > 0)
			{
				BackwardArrow.SetActive(true);
			}
			else
			{
				BackwardArrow.SetActive(false);
			}
			// Index 0 also hides the overlays of bikes 2 and 3, which the blocks above leave
			// untouched for this index.
			if (BikeSelectionUI.bikeNumber == 0)
			{
				BikeLock2.SetActive(false);
				BikeLock3.SetActive(false);
				Buy2.SetActive(false);
				Buy3.SetActive(false);
				Bike2Price.SetActive(false);
				Bike3Price.SetActive(false);
			}
			print("Main Menu Play Bike Number :" + BikeSelectionUI.bikeNumber);
		}
		else
		{
			BikeSelectionNextButton.SetActive(true);
			MainMenuPlayButton.SetActive(false);
			BackwardArrow.SetActive(true);
			ForwardArrow.SetActive(BikeSelectionUI.bikeNumber < 7);
			RateUsButton.SetActive(false);
			MoreAppsButton.SetActive(false);
			BackButton.SetActive(true);
			Store.SetActive(false);
			Option.SetActive(false);
		}
	}

	public void loading()
	{
	}

	/// <summary>
	/// Plays the button sound, then hands a market link to the platform to open.
	/// </summary>
	public void MoreApps()
	{
		AudioManager.instance.PlayButtonSound();
		Application.OpenURL("market://search?q=Example+Game+Studio");
	}

	public void RateUs()
	{
		AudioManager.instance.PlayButtonSound();
		Application.OpenURL("market://details?id=com.example.bus.bike.parking");
	}

	/// <summary>
	/// Hides the bike menu beneath the store panel. While the store panel is active, Update ignores
	/// Escape.
	/// </summary>
	public void store()
	{
		MenuBikes.SetActive(false);
		storePanel.SetActive(true);
		AudioManager.instance.PlayButtonSound();
	}

	/// <summary>
	/// While the option panel is active, Update ignores Escape. cancel closes this panel again.
	/// </summary>
	public void option()
	{
		OptionPanel.SetActive(true);
		AudioManager.instance.PlayButtonSound();
		MenuBikes.SetActive(false);
	}

	/// <summary>
	/// Opens the control-mode panel without a button sound; ControlModeOff plays the sound when
	/// closing it.
	/// </summary>
	public void ControlMode()
	{
		ControlModePanel.SetActive(true);
	}
	public void ControlModeOff()
	{
		AudioManager.instance.PlayButtonSound();
		ControlModePanel.SetActive(false);
	}
	/// <summary>
	/// Steer, Simple and Accel set Constant.ControlModeDecider to 1, 0 and 2 respectively, and each
	/// lights exactly one of the three ticks. This keeps the ticks matching the stored mode that
	/// Start reads back.
	/// </summary>
	public void Steer()
	{
		AudioManager.instance.PlayButtonSound();
		Constant.ControlModeDecider = 1;
		steertick.SetActive(true);
		acceltick.SetActive(false);
		simpletick.SetActive(false);
	}
	public void Simple()
	{
		Constant.ControlModeDecider = 0;
		acceltick.SetActive(false);
		steertick.SetActive(false);
		simpletick.SetActive(true);
	}
	public void Accel()
	{
		AudioManager.instance.PlayButtonSound();
		Constant.ControlModeDecider = 2;
		acceltick.SetActive(true);
		simpletick.SetActive(false);
		steertick.SetActive(false);
	}

	/// <summary>
	/// Replaces the option panel with the sound panel, and cancel1 later returns to the bike menu.
	/// </summary>
	public void Sounds()
	{
		OptionPanel.SetActive(false);
		SoundPanel.SetActive(true);
		AudioManager.instance.PlayButtonSound();
		MenuBikes.SetActive(false);
	}
	/// <summary>
	/// Stops all sounds, shows PressedSound and sets MuteManager to false; PressedSounds does the
	/// mirror image of this.
	/// </summary>
	public void UnpressedSounds()
	{
		AudioManager.instance.StopAllSounds();
		PressedSound.SetActive(true);
		UnpressedSound.SetActive(false);
		Constant.MuteManager = false;
	}
	/// <summary>
	/// Plays the button sound before PlayAllSounds, then sets MuteManager to true. Start reads this
	/// flag to choose which of the two sound objects to show.
	/// </summary>
	public void PressedSounds()
	{
		AudioManager.instance.PlayButtonSound();
		AudioManager.instance.PlayAllSounds();
		PressedSound.SetActive(false);
		UnpressedSound.SetActive(true);
		Constant.MuteManager = true;
	}

	#region Dynamic Language UI Changes
	/// <summary>
	/// Each recognised name lights its own tick and clears the other ten. An unrecognised name
	/// leaves the ticks unchanged but is still handed to LeanLocalization and saved. Start passes
	/// in the saved string, so a name stored here is replayed on the next launch.
	/// </summary>
	public void Change_Language(string language)
	{
		if (language == "Spanish")
		{
			Tick[0].SetActive(true);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);

		}
		if (language == "French")
		{
			Tick[1].SetActive(true);
			Tick[0].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);

		}
		if (language == "Chinese")
		{
			Tick[2].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Russian")
		{
			Tick[3].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Hindi")
		{
			Tick[4].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Japanese")
		{
			Tick[5].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Portuguese")
		{
			Tick[6].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Arabic")
		{
			Tick[7].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "Korean")
		{
			Tick[8].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[9].SetActive(false);
			Tick[10].SetActive(false);
		}
		if (language == "German")
		{
			Tick[9].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[10].SetActive(false);

		}
		if (language == "English")
		{
			Tick[10].SetActive(true);
			Tick[0].SetActive(false);
			Tick[1].SetActive(false);
			Tick[2].SetActive(false);
			Tick[3].SetActive(false);
			Tick[4].SetActive(false);
			Tick[5].SetActive(false);
			Tick[6].SetActive(false);
			Tick[7].SetActive(false);
			Tick[8].SetActive(false);
			Tick[9].SetActive(false);
		}


		// The value saved is read back from LeanLocalization after the assignment. Update_Text
		// must run afterwards so the labels pick up the new language.
		LeanLocalization.CurrentLanguage = language;
		PlayerPrefs.SetString("Language", LeanLocalization.CurrentLanguage);

		Update_Text();
	}


	/// <summary>
	/// Copies a translation into every label. Several labels share one phrase key, such as Back,
	/// Yes, No, Buy, Coins, Price or Hand Of Coins, so one translation shows up in several places.
	/// Every referenced Text field must be assigned, or the assignment throws.
	/// </summary>
	private void Update_Text()
	{

		_playText.text = LeanLocalization.GetTranslationText("Play");
		_optionText.text = LeanLocalization.GetTranslationText("Option");
		_StoreText.text = LeanLocalization.GetTranslationText("Store");
		_MoreApps.text = LeanLocalization.GetTranslationText("MoreApps");
		_RateUs.text = LeanLocalization.GetTranslationText("RateUs");
		_Next.text = LeanLocalization.GetTranslationText("Next");
		_Back.text = LeanLocalization.GetTranslationText("Back");
		_Vehicle_Select.text = LeanLocalization.GetTranslationText("Select Vehicle");
		_Handle.text = LeanLocalization.GetTranslationText("Handle");
		_Handle1.text = LeanLocalization.GetTranslationText("Handle");
		_Handle2.text = LeanLocalization.GetTranslationText("Handle");
		_Speed.text = LeanLocalization.GetTranslationText("Speed");
		_Speed1.text = LeanLocalization.GetTranslationText("Speed");
		_Speed2.text = LeanLocalization.GetTranslationText("Speed");
		_Brake.text = LeanLocalization.GetTranslationText("Brake");
		_Brake1.text = LeanLocalization.GetTranslationText("Brake");
		_Brake2.text = LeanLocalization.GetTranslationText("Brake");
		_Buy.text = LeanLocalization.GetTranslationText("Buy");
		_Buy1.text = LeanLocalization.GetTranslationText("Buy");
		_yes.text = LeanLocalization.GetTranslationText("Yes");
		_No.text = LeanLocalization.GetTranslationText("No");
		_Would_You_Like_to_Exit.text = LeanLocalization.GetTranslationText("Would You Like To Exit");
		_Ok.text = LeanLocalization.GetTranslationText("Ok");
		_You_Dont_Have_Enough_Coins.text = LeanLocalization.GetTranslationText("You Dont Have Enough Coins");
		_Buy_yes.text = LeanLocalization.GetTranslationText("Yes");
		_Buy_No.text = LeanLocalization.GetTranslationText("No");
		_Would_You_Like_To_Buy_This_Car.text = LeanLocalization.GetTranslationText("Would You Like To Buy This Bike");
		_Level_Selection_Back.text = LeanLocalization.GetTranslationText("Back");
		_Level_Selection_playText.text = LeanLocalization.GetTranslationText("Play");
		_Language_Setting.text = LeanLocalization.GetTranslationText("Language");
		_Sound_Setting.text = LeanLocalization.GetTranslationText("Sound");
		_Language_Back.text = LeanLocalization.GetTranslationText("Back");
		_Bike.text = LeanLocalization.GetTranslationText("Bike Selection");
		_Bike1.text = LeanLocalization.GetTranslationText("Bike Selection");
		_Coins.text = LeanLocalization.GetTranslationText("Coins");
		_Price.text = LeanLocalization.GetTranslationText("Price");
		_Buy_For_Inapp.text = LeanLocalization.GetTranslationText("Buy");
		_Hands.text = LeanLocalization.GetTranslationText("Hand Of Coins");
		_Coins1.text = LeanLocalization.GetTranslationText("Coins");
		_Price1.text = LeanLocalization.GetTranslationText("Price");
		_Buy_For_Inapp1.text = LeanLocalization.GetTranslationText("Buy");
		_Hands1.text = LeanLocalization.GetTranslationText("Hand Of Coins");
		_Coins2.text = LeanLocalization.GetTranslationText("Coins");
		_Price2.text = LeanLocalization.GetTranslationText("Price");
		_Buy_For_Inapp2.text = LeanLocalization.GetTranslationText("Buy");
		_Restore.text = LeanLocalization.GetTranslationText("Restore");
		_Remove_Ads.text = LeanLocalization.GetTranslationText("Remove Ads");
		_Free_Mode.text = LeanLocalization.GetTranslationText("Free Mode");
		_Hands2.text = LeanLocalization.GetTranslationText("Hand Of Coins");
		_Control_Mode.text = LeanLocalization.GetTranslationText("Control Modes");
		_Loading.text = LeanLocalization.GetTranslationText("Loading");
		_LevelSelections.text = LeanLocalization.GetTranslationText("Level Selection");
		_ChooseYourBestLevel.text = LeanLocalization.GetTranslationText("Choose Your Best Level");

	}
	#endregion

	/// <summary>
	/// Opens the language panel and hides the bike menu; cancel closes it again together with the
	/// option panel.
	/// </summary>
	public void setting()
	{
		MenuBikes.SetActive(false);
		AudioManager.instance.PlayButtonSound();
		languageSetting.SetActive(true);
	}

	/// <summary>
	/// cancel1, cancel2 and cancel3 each bring back the bike menu. cancel1 also closes the sound
	/// panel, cancel2 closes the in-app panel, and cancel3 closes no panel itself.
	/// </summary>
	public void cancel1()
	{
		AudioManager.instance.PlayButtonSound();
		MenuBikes.SetActive(true);
		SoundPanel.SetActive(false);
	}

	public void cancel2()
	{
		AudioManager.instance.PlayButtonSound();
		MenuBikes.SetActive(true);
		inapp.SetActive(false);
	}
	public void cancel3()
	{
		AudioManager.instance.PlayButtonSound();
		MenuBikes.SetActive(true);
	}


	/// <summary>
	/// Closes both the option and language panels, whichever is open, and restores the bike menu.
	/// </summary>
	public void cancel()
	{
		OptionPanel.SetActive(false);
		MenuBikes.SetActive(true);
		AudioManager.instance.PlayButtonSound();
		languageSetting.SetActive(false);
	}
}
