/*
 * Checks the store, purchases, the sound, audio, data and event managers and a few small
 * components by loading scenes through the host commands inherited from Play and reading back
 * PlayerPrefs, printed output, active objects and static fields. Each test starts from the state
 * Play's constructor restores, so the 3000 coins seen after loading MainMenu come from that fresh
 * start and not from an earlier test. Purchases are settled by calling
 * UnityPurchasing.ApprovePurchase directly instead of through a store screen. Timed behaviour is
 * driven by 'run' commands, with 'run 0.02' playing a single frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class StoreTests : Play
{
    /// <summary>
    /// Scene name of the playable level, used wherever a test needs gameplay objects rather than
    /// the menu.
    /// </summary>
    const string Gameplay = "SmallCity (Touch) 1";

    [Fact]
    public void A_purchase_is_declined_until_approved_and_the_remove_ads_product_removes_ads()
    {
        Load("MainMenu");
        string removeAds = InAppPurchases.SKU_PURCHASE_NONCONSUMABLE_COINS_REMOVEADS;
        // Button index 3 buys the remove-ads product, as the printed message names it; the store
        // leaves the purchase unpaid until it is approved, so no flag is written yet.
        Assert.Contains("Store: purchase of '" + removeAds + "' not paid", Do("click InAppPurchases.BuyItem 3"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        // Approval completes the pending purchase and writes RemoveAds; coins stay at the 3000 a
        // fresh MainMenu load gives, so this product adds no coins.
        UnityEngine.Purchasing.UnityPurchasing.ApprovePurchase(removeAds);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(3000, PlayerPrefs.GetInt("CoinsController"));
    }

    [Fact]
    public void A_coin_pack_adds_its_coins_and_leaves_the_ads_on()
    {
        Load("MainMenu");
        UnityEngine.Purchasing.UnityPurchasing.ApprovePurchase(InAppPurchases.SKU_PURCHASE_CONSUMABLE_COINS_1500);
        // Worked total: the 3000 starting coins plus the 1500 in the pack give 4500, while
        // RemoveAds stays 0.
        Assert.Equal(4500, PlayerPrefs.GetInt("CoinsController"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void Restoring_purchases_gives_back_remove_ads_on_an_iPhone_only()
    {
        Load("MainMenu");
        UnityEngine.Purchasing.UnityPurchasing.ApprovePurchase(InAppPurchases.SKU_PURCHASE_NONCONSUMABLE_COINS_REMOVEADS);
        // DeleteAll wipes local prefs but not the store's record of the approved purchase, so only
        // a restore can bring the flag back.
        PlayerPrefs.DeleteAll();
        Load("MainMenu");
        // The platform is still Android from Play's constructor, where restore is reported as not
        // supported and the flag stays 0.
        Assert.Contains("RestorePurchases FAIL. Not supported", Do("click InAppPurchases.RestorePurchases"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("click InAppPurchases.RestorePurchases");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        // The restore returns the flag but adds no coins beyond the 3000 of a fresh load.
        Assert.Equal(3000, PlayerPrefs.GetInt("CoinsController"));
    }

    [Fact]
    public void The_store_writes_its_boosters_and_sends_a_buyer_short_of_coins_to_real_money()
    {
        // Written before loading, so the assertion shows the data manager reads the saved
        // multiplier when the menu starts.
        PlayerPrefs.SetInt("Health_Multiplier", 3);
        Load("MainMenu");
        Assert.Equal(3, _DataManager.Instance.Health_Multiplier);
        var store = Find<Store_ViewPresenter>();
        store._speedMultiplier = 2;
        store._useShieldBooster = true;
        // Update_Values copies the presenter's booster fields into the data manager, which the
        // next two assertions read back.
        Do("click Store_ViewPresenter.Update_Values");
        Assert.Equal(2, _DataManager.Instance.Speed_Multiplier);
        Assert.True(_DataManager.Instance.UseShieldBooster);
        // With 600 coins the test expects the health booster click to keep the booster panel open
        // and the speed booster click to swap it for the real-money panel.
        PlayerPrefs.SetInt("CoinsController", 600);
        Assert.Contains("Sound: _buttonClickSound", Do("click Store_ViewPresenter.BuyBooster Health_Booster"));
        Assert.True(On("Booster_Panel"));
        Do("click Store_ViewPresenter.BuyBooster Speed_Booster");
        Assert.False(On("Booster_Panel"));
        Assert.True(On("RealCurrency_Panel"));
        Assert.Contains("Sound: _buttonClickSound", Do("click Store_ViewPresenter.On_Back_Pressed"));
    }

    [Fact]
    public void The_sound_manager_plays_level_ends_clicks_music_pause_and_objectives()
    {
        Load("MainMenu");
        // In the menu the level events print music lines naming the clip they start.
        Assert.Contains("Music: _levelCompleteSound", Raise(() => _EventManager.OnLevelPassed()));
        Assert.Contains("Music: _levelFailSound", Raise(() => _EventManager.OnLevelFailed()));
        Assert.Contains("Sound: _buttonClickSound", Do("click _SoundManager.Play_ButtonClick_Sound"));
        Assert.Contains("Music: _gameplaySounds[", Do("click _SoundManager.Play_Gameplay_Sound"));
        var music = Obj("_SoundManager").GetComponent<AudioSource>();
        // true pauses and false resumes the same AudioSource, checked through isPlaying.
        Do("click _SoundManager.Pause_Resume_GameplaySounds true");
        Assert.False(music.isPlaying);
        Do("click _SoundManager.Pause_Resume_GameplaySounds false");
        Assert.True(music.isPlaying);
        Assert.Contains("Sound: _objectiveAchieved", Do("click _SoundManager.Objective_Achieved"));
        Load(Gameplay);
        // After loading the gameplay scene, the same passed event prints no level-complete music.
        Assert.DoesNotContain("_levelCompleteSound", Raise(() => _EventManager.OnLevelPassed()));
    }

    [Fact]
    public void The_data_manager_saves_rising_levels_coins_boosters_and_bonuses()
    {
        Load("MainMenu");
        var data = _DataManager.Instance;
        data.LevelsUnlocked = 5;
        // Only a rise is saved: 5 is written, the later 3 is ignored, so the pref keeps 5.
        data.LevelsUnlocked = 3;
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
        // Worked total: 3000 starting coins plus 200 gives 3200 in the CoinsController pref.
        data.Coins += 200;
        Assert.Equal(3200, PlayerPrefs.GetInt("CoinsController"));
        data.UseTimeBooster = true;
        data.Health_Multiplier = 3;
        Assert.Equal(1, PlayerPrefs.GetInt("Timer_Booster"));
        Assert.Equal(3, PlayerPrefs.GetInt("Health_Multiplier"));
        // Bonus flags are kept per index, so marking 2 leaves 3 unshown.
        data.SET_BONUS_SHOWN(2);
        Assert.True(data.IS_BONUS_SHOWN(2));
        Assert.False(data.IS_BONUS_SHOWN(3));
    }

    [Fact]
    public void The_event_manager_is_made_once_kept_across_scenes_and_a_second_is_dropped()
    {
        Load("MainMenu");
        var made = _EventManager.Instance;
        Assert.NotNull(made);
        Load(Gameplay);
        // A UnityEngine.Object tests false once destroyed, so this checks the manager survived the
        // scene change.
        Assert.True(made);
        Assert.Same(made, _EventManager.Instance);
        // After the load exactly one manager exists, and it is the first one.
        Assert.Same(made, Assert.Single(UnityEngine.Object.FindObjectsOfType<_EventManager>()));
        Load("MainMenu");
        Assert.Same(made, Find<_EventManager>());
        Engine.Reset();
        // Engine.Reset clears the engine, then the Early scene builds its own manager before
        // MainMenu loads; the final assertion expects that first manager to survive while
        // MainMenu's copy is dropped.
        Engine.RegisterScene("Early", () => { new GameObject().AddComponent<_EventManager>(); made = _EventManager.Instance; });
        Load("Early");
        Load("MainMenu");
        Assert.True(made);
    }

    [Fact]
    public void Timer_to_activate_object_shows_it_after_its_time()
    {
        Load(Gameplay);
        var manager = Find<_GameManager>();
        manager.StartCoroutine(manager.Timer_To_Activate_Object(2f, Obj("SuccessPanel")));
        // 1.9 s is just short of the 2 s timer and 0.2 s more passes it, so the panel appears
        // between the two runs.
        Do("run 1.9");
        Assert.False(On("SuccessPanel"));
        Do("run 0.2");
        Assert.True(On("SuccessPanel"));
    }

    [Fact]
    public void The_audio_manager_plays_music_each_one_shot_stops_resumes_and_mutes()
    {
        // The MainMenu load itself prints the background music starting.
        Assert.Contains("Music: GPbgSound", Load("MainMenu"));
        var shots = new Dictionary<string, string>
        {
            { "PlayButtonSound", "buttonSound" }, { "PlayFemaleScreem", "Female" }, { "PlayMaleScreem", "Male" },
            { "PlayZombieScreem", "Zombie" }, { "PlayCivilianMale", "CivilianMale" }, { "PlayCivilianFemale", "CivilianFemale" },
            { "PlayCivilianFemaleHelp", "CivilianFemaleHelp" }, { "PlayCivilianMaleHelp", "CivilianMaleHelp" },
            { "PlayCivilianHurryUp", "CivilianHurryUp" }, { "PlayBrakeSound", "BrakeSound" }, { "PlayCollisionSound", "CollisionSound" },
            { "PlayLevelSuccessSound", "levelCompleteSound" }, { "PlayLevelFailSound", "LevelFailSound" },
        };
        // Trim drops the trailing newline; the equality shows each one-shot prints exactly one
        // line, naming its clip.
        foreach (var shot in shots)
            Assert.Equal("Sound: " + shot.Value, Do("click AudioManager." + shot.Key).Trim());
        var music = Obj("AudioManager").GetComponent<AudioSource>();
        Do("click AudioManager.StopBgMusic");
        Assert.False(music.isPlaying);
        Assert.Contains("Music: GPbgSound", Do("click AudioManager.ResumeBgMusic"));
        Do("click AudioManager.StopRainSound");
        Assert.False(music.isPlaying);
        Do("click AudioManager.StopAllSounds");
        // Once StopAllSounds has run, one-shots still print but are marked muted.
        Assert.Contains("Sound: Male (muted)", Do("click AudioManager.PlayMaleScreem"));
        Do("click AudioManager.PlayAllSounds");
        // PlayAllSounds puts the listener volume back to 1.
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void A_bob_cycle_rises_to_its_amount_and_settles_back_to_zero()
    {
        Load("MainMenu");
        var bob = new LerpControlledBob { BobDuration = 0.3f, BobAmount = 0.5f };
        Find<AudioManager>().StartCoroutine(bob.DoBobCycle());
        var offsets = new List<float>();
        // 40 frames of 0.02 s cover 0.8 s, longer than the rise and fall of the cycle.
        for (int frame = 0; frame < 40; frame++)
        {
            Do("run 0.02");
            offsets.Add(bob.Offset());
        }
        int peak = offsets.IndexOf(offsets.Max());
        Assert.InRange(offsets[peak], 0.45f, 0.5f);
        // Peak at frame index 10 to 16, about 0.22 to 0.34 s in, around the 0.3 s BobDuration.
        Assert.InRange(peak, 10, 16);
        // The cycle ends with the offset exactly 0, not merely near it.
        Assert.Equal(0f, offsets.Last());
    }

    [Fact]
    public void Gizmos_mark_the_centre_of_mass_red_and_other_points_yellow()
    {
        Load(Gameplay);
        // Gizmos.drawn records each draw call as text, so positions are compared through their
        // string form.
        Assert.Contains("red sphere at " + Obj("COM").transform.position + " radius 0.01", Gizmos.drawn);
        Assert.Contains("yellow wire cube at " + Obj("Waypoint").transform.position + " size (1, 1, 1)", Gizmos.drawn);
    }

    [Fact]
    public void A_bonus_button_picks_its_button_and_its_child_text()
    {
        var button = new GameObject("BonusButton");
        var label = new GameObject("Label");
        label.transform.SetParent(button.transform);
        var bonus = button.AddComponent<Button>();
        var text = label.AddComponent<Text>();
        // By the time AddComponent returns, the component has picked the Button on its own object
        // and the Text on its child.
        var picked = button.AddComponent<BonusButton>();
        Assert.Same(bonus, picked._bonusButton);
        Assert.Same(text, picked._bonusText);
    }

    [Fact]
    public void A_level_start_resets_the_level_flags_and_keeps_bike_mode_and_level()
    {
        // Nonzero values are set first so that the reset done by the level start is observable.
        Constant.health = 0.3f;
        Constant.Level5tasks = 2;
        Constant.ReviveTime = true;
        Constant.bikeIndex = 2;
        Constant.ControlModeDecider = 1;
        Constant.levelControllerVar = 3;
        Load(Gameplay);
        Assert.Equal(1f, Constant.health);
        Assert.Equal(0, Constant.Level5tasks);
        Assert.False(Constant.ReviveTime);
        // Bike index, control mode and level survive the load unchanged.
        Assert.Equal((2, 1, 3), (Constant.bikeIndex, Constant.ControlModeDecider, Constant.levelControllerVar));
    }

    [Fact]
    public void Replaying_a_level_keeps_its_best_stars_and_a_higher_count_replaces_them()
    {
        Constant.levelControllerVar = 3;
        // Two wins at health 0.5 and 0.2; the first earns 2 stars and the weaker later result does
        // not lower it.
        foreach (float health in new[] { 0.5f, 0.2f })
        {
            Load(Gameplay);
            Constant.health = health;
            Do("click GameController.LevelSuccessFunc");
        }
        Assert.Equal(2, Constant.getStars(3));
        // A fresh load resets health to 1, so this win earns 3 stars and replaces the stored 2.
        Load(Gameplay);
        Do("click GameController.LevelSuccessFunc");
        Assert.Equal(3, Constant.getStars(3));
        // Stars are kept per level; level 2 was never played and reads 0.
        Assert.Equal(0, Constant.getStars(2));
    }
}
