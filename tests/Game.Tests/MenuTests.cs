/*
 * Drives the splash, cut-scene and main-menu scenes through the same helpers as the gameplay
 * tests: each test seeds PlayerPrefs or Constant fields, loads a scene, sends clicks, keys, set
 * and run commands to Do, and compares which objects are on. States packs the on/off states of
 * several named objects into one string, so a single assertion checks a whole screen, and Stars
 * does the same for one level's three star images. The flow runs from splash to cut scene, through
 * menu panels and language choice, into bike selection and buying, then level selection and the
 * load of the gameplay scene.
 */
using System;
using System.IO;
using System.Linq;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    // "1" for each named object that is on, "0" for each that is off.
    static string States(params string[] names)
    {
        // With ControlModePanel and steertick on and the other two ticks off, States for those
        // four names gives "1010".
        return string.Concat(names.Select(n => On(n) ? "1" : "0"));
    }

    // The stars a level shows in the level selection.
    static string Stars(int level)
    {
        // Star images are found by path obj[level].Star[i] under each level button of the
        // selection screen.
        return States("obj[" + level + "].Star[0]", "obj[" + level + "].Star[1]", "obj[" + level + "].Star[2]");
    }

    [Fact]
    public void Splash_waits_3_s_then_opens_the_cut_scene_first_and_the_menu_once_seen()
    {
        Load("Splash");
        Assert.True(On("splash"));
        // The splash switches scene at 3 s: nothing by 2.94 s and a load by 3.04 s. A saved
        // CutScene of 1 sends it to the menu instead of the cut scene.
        Assert.DoesNotContain("scene", Do("run 2.94"));
        Assert.Contains("scene cutScene", Do("run 0.1"));
        PlayerPrefs.SetInt("CutScene", 1);
        Load("Splash");
        Assert.DoesNotContain("scene", Do("run 2.94"));
        Assert.Contains("scene MainMenu", Do("run 0.1"));
    }

    [Fact]
    public void Cut_scene_types_its_story_letter_by_letter_then_marks_it_seen_and_opens_the_menu()
    {
        Load("cutScene");
        string story = Find<CutScene>().story;
        Do("run 1");
        string part = Text("typeWriter");
        // After one second the typed text must be a non-empty proper prefix of the story.
        Assert.True(part.Length > 0 && part.Length < story.Length && story.StartsWith(part), part);
        // By 11.8 s the whole story shows and CutScene is still 0; the flag is saved together with
        // the menu load by 12.1 s.
        Assert.DoesNotContain("scene", Do("run 10.8"));
        Assert.Equal(story, Text("typeWriter"));
        Assert.Equal(0, PlayerPrefs.GetInt("CutScene"));
        Assert.Contains("scene MainMenu", Do("run 0.3"));
        Assert.Equal(1, PlayerPrefs.GetInt("CutScene"));
    }

    [Fact]
    public void Menu_starts_with_specs_hidden_saved_mode_and_sound_seeded_bikes_english_and_3000_coins()
    {
        Load("MainMenu");
        // With nothing saved, the menu shows simple control, sound on, English, keys for Bike2 and
        // Bike3 and 3000 coins.
        Assert.Equal("100", States("simpletick", "steertick", "acceltick"));
        Assert.Equal("10", States("UnpressedSound", "PressedSound"));
        Assert.Equal("English", PlayerPrefs.GetString("Language"));
        Assert.True(On("Tick[10]") && PlayerPrefs.HasKey("Bike2") && PlayerPrefs.HasKey("Bike3"));
        Assert.Equal("3000", Text("coins"));
        // Saved values win over the defaults: mode 2 ticks accel, MuteManager false brings up the
        // muted pair (01), and 1200 coins replace 3000.
        Constant.ControlModeDecider = 2;
        Constant.MuteManager = false;
        PlayerPrefs.SetInt("CoinsController", 1200);
        Load("MainMenu");
        Assert.Equal("001", States("simpletick", "steertick", "acceltick"));
        Assert.Equal("01", States("UnpressedSound", "PressedSound"));
        Assert.Equal("1200", Text("coins"));
        Assert.DoesNotContain(Enumerable.Range(0, 8), i => On("BikesSpecifications[" + i + "]"));
    }

    [Fact]
    public void Control_modes_show_one_tick_and_set_the_mode()
    {
        Load("MainMenu");
        string[] panelAndTicks = { "ControlModePanel", "simpletick", "steertick", "acceltick" };
        // Simple is mode 0, Steer 1 and Accel 2; each click leaves only its own tick on, and
        // closing the panel keeps the last choice.
        Do("click MainMenuUIController.ControlMode", "click MainMenuUIController.Steer");
        Assert.Equal("1010", States(panelAndTicks));
        Assert.Equal(1, Constant.ControlModeDecider);
        Do("click MainMenuUIController.Accel");
        Assert.Equal("1001", States(panelAndTicks));
        Assert.Equal(2, Constant.ControlModeDecider);
        Do("click MainMenuUIController.Simple", "click MainMenuUIController.ControlModeOff");
        Assert.Equal("0100", States(panelAndTicks));
        Assert.Equal(0, Constant.ControlModeDecider);
    }

    [Fact]
    public void Sound_panel_mutes_and_unmutes_then_closes()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.option", "click MainMenuUIController.Sounds");
        Assert.Equal("100", States("SoundPanel", "OptionPanel", "MenuBikes"));
        Do("click MainMenuUIController.UnpressedSounds");
        // Volume goes to 0 with the muted tick and back to 1 with the other one.
        Assert.Equal("0:01", AudioListener.volume + ":" + States("UnpressedSound", "PressedSound"));
        Do("click MainMenuUIController.PressedSounds");
        Assert.Equal("1:10", AudioListener.volume + ":" + States("UnpressedSound", "PressedSound"));
        Do("click MainMenuUIController.cancel1");
        Assert.Equal("01", States("SoundPanel", "MenuBikes"));
    }

    [Fact]
    public void Each_language_ticks_alone_fills_every_label_and_is_saved_and_an_unknown_one_keeps_it()
    {
        Load("MainMenu");
        // The first row holds the language names from column 1 on, and each later row holds one
        // label's text in every language.
        var rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Phrases.tsv")).Select(l => l.Split('\t')).ToArray();
        // Every public Text field of the menu controller is gathered by reflection, so any such
        // field added to the class is checked as well.
        var labels = typeof(MainMenuUIController).GetFields().Where(f => f.FieldType == typeof(Text))
            .Select(f => (Text)f.GetValue(Find<MainMenuUIController>())).ToArray();
        Do("click MainMenuUIController.setting");
        Assert.Equal("10", States("languageSetting", "MenuBikes"));
        for (int i = 0; i < 11; i++)
        {
            Do("click MainMenuUIController.Change_Language " + rows[0][i + 1]);
            // Choosing language i must tick Tick[i] alone, and every label must show a phrase from
            // that language's column.
            Assert.Equal(i, Enumerable.Range(0, 11).Single(t => On("Tick[" + t + "]")));
            Assert.All(labels, l => Assert.Contains(l.text, rows.Skip(1).Select(r => r[i + 1])));
            Assert.Equal(rows[0][i + 1], PlayerPrefs.GetString("Language"));
        }
        // An unknown name leaves French in LeanLocalization, in PlayerPrefs, on the labels and on
        // Tick[1].
        Do("click MainMenuUIController.Change_Language French", "click MainMenuUIController.Change_Language Klingon");
        Assert.Equal("French", LeanLocalization.CurrentLanguage);
        Assert.Equal("French", PlayerPrefs.GetString("Language"));
        Assert.Equal("Jouer", Text("_playText"));
        Assert.True(On("Tick[1]"));
        Do("click MainMenuUIController.cancel");
        // cancel closes the language panel and the options and shows MenuBikes again.
        Assert.Equal("001", States("languageSetting", "OptionPanel", "MenuBikes"));
    }

    [Fact]
    public void A_chosen_language_comes_back_on_the_next_launch_and_in_gameplay()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.Change_Language French");
        LeanLocalization.CurrentLanguage = "English"; // as a new launch starts
        Load("MainMenu");
        // Loading the menu again reads the saved French back, ticks it and translates the labels.
        Assert.Equal("10", States("Tick[1]", "Tick[10]"));
        Assert.Equal("Jouer", Text("_playText"));
        LeanLocalization.CurrentLanguage = "English";
        Load("SmallCity (Touch) 1");
        // English is set again just before this load, so the gameplay scene must restore the saved
        // language by itself.
        Assert.Equal("Accueil", Text("_Home"));
    }

    [Fact]
    public void Option_and_store_panels_open_and_close_and_escape_asks_before_quitting()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.option");
        Assert.Equal("10", States("OptionPanel", "MenuBikes"));
        // cancel closes the options; the store then hides MenuBikes until cancel2.
        Do("click MainMenuUIController.cancel", "click MainMenuUIController.store");
        Assert.Equal("010", States("OptionPanel", "storePanel", "MenuBikes"));
        Do("click MainMenuUIController.cancel2");
        Assert.Equal("01", States("storePanel", "MenuBikes"));
        // cancel3 turns MenuBikes on even after it was set off.
        Do("set MenuBikes off", "click MainMenuUIController.cancel3");
        Assert.True(On("MenuBikes"));
        // Escape in the menu opens the quit popup with an interstitial and hides MenuBikes;
        // NoForEscape undoes both.
        Assert.Contains("Ad: Interstitial shown (scene 0)", Do("key Escape", "run 0.02"));
        Assert.Equal("10", States("Key1EscapePopuP", "MenuBikes"));
        Do("click MainMenuUIController.NoForEscape");
        Assert.Equal("01", States("Key1EscapePopuP", "MenuBikes"));
        Assert.Contains("Application.Quit", Do("click MainMenuUIController.YesForEscape"));
    }

    [Fact]
    public void Escape_is_ignored_with_store_or_option_open_and_after_play_and_shows_no_ad_once_ads_are_removed()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.store", "key Escape", "run 0.02", "set storePanel off");
        Do("click MainMenuUIController.option", "key Escape", "run 0.02", "click MainMenuUIController.cancel");
        // Escape is pressed with the store open, with the options open and after entering bike
        // selection; none of these opens Key1EscapePopuP.
        Do("click MainMenuUIController.Play", "key Escape", "run 0.02", "click BikeSelectionUI.Back");
        Assert.False(On("Key1EscapePopuP"));
        PlayerPrefs.SetInt("RemoveAds", 1);
        // With RemoveAds set to 1, neither the quit popup nor the Play click into level selection
        // logs any ad.
        Assert.DoesNotContain("Ad:", Do("key Escape", "run 0.02", "click MainMenuUIController.Play", "click BikeSelectionUI.Play"));
        Assert.True(On("Key1EscapePopuP"));
    }

    [Fact]
    public void Rate_us_and_more_apps_open_their_store_pages()
    {
        Load("MainMenu");
        Assert.Contains("Open URL: market://details?id=com.example.bus.bike.parking", Do("click MainMenuUIController.RateUs"));
        Assert.Contains("Open URL: market://search?q=Example+Game+Studio", Do("click MainMenuUIController.MoreApps"));
    }

    [Fact]
    public void Entering_bike_selection_shows_the_bike_its_lock_buy_and_price_and_the_arrows_for_its_place()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.Play");
        // Lock, Buy and Price names count bikes from 1, so on entry bike 0 shows the lock of the
        // next bike, BikeLock2, with a forward arrow and no back arrow. The menu's Play, Store and
        // logo hide while BackButton and BikeSelectionNextButton show.
        Assert.Equal("1001", States("BikesSpecifications[0]", "BackwardArrow", "BikeLock2", "ForwardArrow"));
        Assert.Equal("11000", States("BackButton", "BikeSelectionNextButton", "MainMenuPlayButton", "Store", "logo"));
    }

    [Fact]
    public void Coming_back_to_the_shop_keeps_the_forward_arrow_until_the_last_bike()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.NextBike", "click BikeSelectionUI.NextBike",
            "click BikeSelectionUI.NextBike", "click BikeSelectionUI.Back", "click MainMenuUIController.Play");
        // Leaving at bike 3 and coming back reopens bike 3 with both arrows, so the index survives
        // Back.
        Assert.Equal("111", States("BikesSpecifications[3]", "BackwardArrow", "ForwardArrow"));
        for (int i = 3; i < 7; i++) Do("click BikeSelectionUI.NextBike");
        Do("click BikeSelectionUI.Back");
        // Out of the shop the last bike's lock, Buy and price are off; re-entering at bike 7 turns
        // them on again with no forward arrow.
        Assert.Equal("000", States("BikeLock8", "Buy8", "Bike8Price"));
        Do("click MainMenuUIController.Play");
        Assert.Equal("111110", States("BikesSpecifications[7]", "BikeLock8", "Buy8", "Bike8Price", "BackwardArrow", "ForwardArrow"));
    }

    [Fact]
    public void Browsing_walks_bikes_0_to_7_with_locks_and_arrows_and_back_returns_to_the_menu()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.Play");
        for (int n = 1; n <= 7; n++)
        {
            Do("click BikeSelectionUI.NextBike");
            Assert.Equal(n, BikeSelectionUI.bikeNumber);
            // Stepping forward to n hides model n−1 and shows model n, its specs and lock n+1 with
            // its buy button and price, because no bike past 0 is owned yet.
            Assert.Equal("0111", States("bikes[" + (n - 1) + "]", "bikes[" + n + "]", "BikesSpecifications[" + n + "]", "BikeLock" + (n + 1)));
            Assert.Equal("11", States("Buy" + (n + 1), "Bike" + (n + 1) + "Price"));
            // The lock of the bike left behind goes off again.
            Assert.False(n > 1 && On("BikeLock" + n));
            Assert.Equal(n < 7, On("ForwardArrow"));
        }
        for (int n = 6; n >= 0; n--)
        {
            Do("click BikeSelectionUI.PreviousBike");
            Assert.Equal("1011", States("bikes[" + n + "]", "bikes[" + (n + 1) + "]", "BikesSpecifications[" + n + "]", "ForwardArrow"));
            // At n = 0 both lock checks land on BikeLock2, which must be off after stepping back
            // to bike 0.
            Assert.Equal(n > 0, On("BikeLock" + Math.Max(n + 1, 2)) && On("Buy" + Math.Max(n + 1, 2)));
            Assert.False(On("BikeLock" + (n + 2)));
            Assert.Equal(n > 0, On("BackwardArrow"));
        }
        Do("click BikeSelectionUI.Back");
        // Back restores the menu's Play and Store and hides every bike's specs.
        Assert.Equal("1100", States("MainMenuPlayButton", "Store", "BGimage", "BackButton"));
        Assert.DoesNotContain(Enumerable.Range(0, 8), i => On("BikesSpecifications[" + i + "]"));
    }

    [Fact]
    public void Buying_a_bike_spends_its_price_saves_it_and_hides_its_lock_buy_and_price()
    {
        Load("MainMenu");
        // Bike index 1 costs 1000 of the 3000 starting coins. no leaves its lock on, and yes
        // followed by a short run saves Bike2 as 1 and hides the lock, Buy and price.
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.NextBike", "click upperbar.buyButtonClicked");
        Assert.True(On("buyPopup"));
        Do("click upperbar.no");
        Assert.Equal("01", States("buyPopup", "BikeLock2"));
        Do("click upperbar.buyButtonClicked", "click upperbar.yes", "run 0.02");
        Assert.Equal("2000", Text("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bike2"));
        Assert.Equal("0000", States("buyPopup", "BikeLock2", "Buy2", "Bike2Price"));
    }

    [Fact]
    public void Short_of_coins_buying_shows_the_error_and_spends_nothing()
    {
        PlayerPrefs.SetInt("CoinsController", 1200);
        Load("MainMenu");
        // At bike index 2, 1200 coins are not enough: the error shows instead of the buy popup,
        // and yes spends nothing.
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.NextBike", "click BikeSelectionUI.NextBike", "click upperbar.buyButtonClicked");
        Assert.Equal("10", States("Error", "buyPopup"));
        Do("click upperbar.yes", "run 0.02");
        Assert.Equal(1200, PlayerPrefs.GetInt("CoinsController"));
        Assert.Equal("111", States("BikeLock3", "Buy3", "Bike3Price"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bike3"));
        Do("click upperbar.no");
        Assert.False(On("Error"));
    }

    [Fact]
    public void An_owned_bike_shows_no_lock_browsing_to_it_from_either_side_or_coming_back_to_it()
    {
        // Saving Bike4 as 1 marks bike index 3 as owned, so its lock, Buy and price stay off
        // whether it is reached forward, backward or on returning.
        PlayerPrefs.SetInt("Bike4", 1);
        Load("MainMenu");
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.NextBike", "click BikeSelectionUI.NextBike", "click BikeSelectionUI.NextBike");
        Assert.Equal("0000", States("BikeLock3", "BikeLock4", "Buy4", "Bike4Price"));
        Do("click BikeSelectionUI.NextBike", "click BikeSelectionUI.PreviousBike");
        Assert.Equal("00000", States("BikeLock4", "Buy4", "Bike4Price", "BikeLock5", "Buy5"));
        Do("click BikeSelectionUI.Back", "click MainMenuUIController.Play");
        Assert.Equal("000", States("BikeLock4", "Buy4", "Bike4Price"));
    }

    [Fact]
    public void Escape_asks_before_quitting_in_the_bike_shop_and_the_level_selection_and_going_on_shows_an_ad()
    {
        Load("MainMenu");
        // Escape in bike selection opens KeyEscapePopuP2 and hides MenuBikes, not the menu's own
        // popup.
        Do("click MainMenuUIController.Play", "key Escape", "run 0.02");
        Assert.Equal("100", States("KeyEscapePopuP2", "MenuBikes", "Key1EscapePopuP"));
        Do("click BikeSelectionUI.NoForEscape");
        Assert.Equal("01", States("KeyEscapePopuP2", "MenuBikes"));
        // Going on to level selection shows an interstitial and hides the shop's bike, specs and
        // buttons.
        Assert.Contains("Ad: Interstitial shown (scene 1)", Do("click BikeSelectionUI.Play", "run 0.02"));
        Assert.Equal("100000", States("LevelSelectionImage", "upperbar", "MainMenuBike", "BikesSpecifications[0]", "BackButton", "BikeSelectionNextButton"));
        Do("key Escape", "run 0.02");
        // Escape in level selection opens KeyEscapePopuP3 and not the shop's popup.
        Assert.Equal("10", States("KeyEscapePopuP3", "KeyEscapePopuP2"));
        Do("click LevelSelectionUIController.NoForEscape");
        Assert.False(On("KeyEscapePopuP3"));
        Assert.Contains("Application.Quit", Do("click LevelSelectionUIController.YesForEscape"));
    }

    [Fact]
    public void Level_selection_opens_the_unlocked_levels_with_their_stars()
    {
        PlayerPrefs.SetInt("LevelController", 3);
        PlayerPrefs.SetInt("Stars0", 2);
        PlayerPrefs.SetInt("Stars2", 3);
        Load("MainMenu");
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.Play", "run 0.02");
        // A saved count of n lights only star image n−1: Stars0 = 2 gives 010, Stars2 = 3 gives
        // 001, and level 1 with nothing saved gives 000.
        Assert.Equal("010|000|001", Stars(0) + "|" + Stars(1) + "|" + Stars(2));
        // LevelController 3 opens levels 0 to 2, so only Lock[3] is on and its button is not
        // interactable.
        Assert.Equal("0001", States("Lock[0]", "Lock[1]", "Lock[2]", "Lock[3]"));
        Assert.Equal("1110", string.Concat(Enumerable.Range(0, 4).Select(i => Obj("LevelSelectionButton[" + i + "]").GetComponent<Button>().interactable ? "1" : "0")));
    }

    [Fact]
    public void With_15_levels_open_each_level_lights_only_its_own_stars()
    {
        PlayerPrefs.SetInt("LevelController", 15);
        PlayerPrefs.SetInt("Stars0", 1);
        PlayerPrefs.SetInt("Stars3", 3);
        Load("MainMenu");
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.Play", "run 0.02");
        // With all 15 open, setting up the stars must log no errors, and levels with nothing saved
        // show no star.
        Assert.Empty(Engine.Errors);
        Assert.Equal("100|000|001|000", Stars(0) + "|" + Stars(1) + "|" + Stars(3) + "|" + Stars(4));
        Assert.False(On("Lock[14]"));
    }

    [Fact]
    public void A_chosen_level_plays_in_gameplay_and_back_returns_to_the_bike_selection()
    {
        Load("MainMenu");
        Do("click MainMenuUIController.Play", "click BikeSelectionUI.Play", "click LevelSelectionUIController.BackButton");
        // Back from level selection returns to the shop at bike 0 with its buttons.
        Assert.Equal("1101", States("upperbar", "MainMenuBike", "LevelSelectionImage", "BikesSpecifications[0]"));
        Assert.Equal("11", States("BikeSelectionNextButton", "BackButton"));
        Do("click BikeSelectionUI.Play", "click LevelSelectionUIController.GoingToSelectLevel 2");
        // GoingToSelectLevel 2 stores 2 in Constant.levelControllerVar before the play button
        // loads the gameplay scene.
        Assert.Equal(2, Constant.levelControllerVar);
        Assert.Contains("scene SmallCity (Touch) 1", Do("click LevelSelectionUIController.LevelSelectionPlayButton", "run 0.02"));
    }
}
