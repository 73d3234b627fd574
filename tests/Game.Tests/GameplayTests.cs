/*
 * Exercises the gameplay scene end to end: each test sets saved values, Constant fields or
 * rewarded-video readiness, loads a level through Level, then feeds scripted commands to Do and
 * checks which objects are on, texts, Time.timeScale and PlayerPrefs. Do takes command strings
 * such as "run 1.6" to advance time, "trigger enter Obstacle", "click Class.Method" and "key
 * Escape", and returns the log those steps wrote. Tests search that log for sounds, ads and scene
 * loads. Hits, Click and Running wrap the sequences used most often, and Running checks that the
 * two pause flags agree.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Calls Find on every read instead of caching the result, so after a reload it reaches the new
    /// scene's controller.
    /// </summary>
    static GamePlayUIController Ui { get { return Find<GamePlayUIController>(); } }

    static string Level(int n)
    {
        // The level index has to be set before the load because the scene reads it on start;
        // Level(3) turns on level[3].
        Constant.levelControllerVar = n;
        return Load("SmallCity (Touch) 1");
    }

    static void Hits(int n)
    {
        // Each hit enters and leaves an obstacle trigger, then runs 1.6 s; five of these drop
        // health under 0.2 and leave 0.15, so each hit costs 0.17.
        for (int i = 0; i < n; i++) Do("trigger enter Obstacle", "trigger exit Obstacle", "run 1.6");
    }

    /// <summary>
    /// Only the method name is given, so Click reaches GamePlayUIController alone; GameController
    /// methods go through Do directly.
    /// </summary>
    static string Click(string method) { return Do("click GamePlayUIController." + method); }

    /// <summary>
    /// Running(true) expects timeScale 1 with Constant.time true and Running(false) expects 0 with
    /// false, so the two flags have to move together.
    /// </summary>
    static void Running(bool running)
    {
        Assert.Equal(running ? 1f : 0f, Time.timeScale);
        Assert.Equal(running, Constant.time);
    }

    [Fact]
    public void Level_start_turns_on_its_level_with_its_countdown_saved_controls_night_sky_and_music()
    {
        // Mode 1 is the steering wheel and ModeDecider true is night, which the checks below
        // expect as the tick, the wheel and skybox[1].
        Constant.ControlModeDecider = 1;
        Constant.ModeDecider = true;
        string log = Level(3);
        Assert.True(On("level[3]"));
        Assert.Contains("Analytics: design event 'GamePlay'", log);
        Assert.Contains("Analytics: design event 'Level Selection ' = 3", log);
        Assert.Contains("Music: GPbgSound", log);
        // Level 3 starts its countdown at 122 s, shown as mm:ss.
        Assert.Equal("02:02", Text("TimerText"));
        Assert.True(On("SteeringImage") && On("Steer_tick") && !On("LeftButton") && !On("Simple_tick"));
        Assert.Equal("skybox[1]", RenderSettings.skybox.name);
    }

    [Fact]
    public void Intro_shows_three_cameras_with_captions_then_the_controls_and_Close_skips_it()
    {
        Level(0);
        Assert.True(On("_animationCameras[0]") && On("text[0]") && On("Close") && !On("d"));
        // Each run lands just after a camera switch: the first caption ends before 4.3 s, and the
        // next two within 3 s each, after which the controls and health come on.
        Do("run 4.3");
        Assert.True(On("_animationCameras[1]") && On("text[1]") && !On("_animationCameras[0]") && !On("text[0]"));
        Do("run 3");
        Assert.True(On("_animationCameras[2]") && On("text[2]") && !On("_animationCameras[1]"));
        Do("run 3");
        Assert.True(!On("_animationCameras[2]") && On("d") && On("e") && On("f") && On("Mode") && On("health") && !On("Close"));
        Level(0);
        // Reloading restarts the intro, and GameController.Close ends it at once; the 10 s run
        // shows that no camera comes back.
        Do("click GameController.Close", "run 10");
        Assert.True(!On("_animationCameras[0]") && !On("_animationCameras[1]") && On("d") && On("f") && On("Mode") && !On("Close"));
    }

    [Fact]
    public void Countdown_turns_yellow_then_red_and_fails_the_level_once_at_zero()
    {
        ConsoliAds.Instance.SetRewardedVideoReady(false);
        Level(0);
        var timer = Obj("TimerText").GetComponent<UnityEngine.UI.Text>();
        Assert.Equal(Color.green, timer.color);
        // Level 0 starts at 52 s, so 00:27 remains after 25 s and the text is already yellow;
        // after 45 s, 7 s remain and it is red.
        Do("run 25");
        Assert.Equal("00:27", timer.text);
        Assert.Equal(Color.yellow, timer.color);
        Do("run 20");
        Assert.Equal(Color.red, timer.color);
        // Under ten seconds remain here, yet with no rewarded video ready the Store stays off and
        // the countdown runs on to zero.
        Assert.False(On("Store"));
        string log = Do("run 10");
        Assert.True(On("FailPanel"));
        Assert.Equal(0f, Time.timeScale);
        // A single match shows that the fail sound plays once, not on every frame after zero.
        Assert.Single(Regex.Matches(log, "Sound: LevelFailSound"));
    }

    [Fact]
    public void Time_store_opens_under_ten_seconds_and_sells_30_60_and_90_seconds()
    {
        PlayerPrefs.SetInt("CoinsController", 600);
        Level(0);
        // 52 − 43.5 leaves 8.5 s, just under the ten-second mark at which the store opens and play
        // pauses.
        Do("run 43.5");
        Assert.True(On("Store"));
        Running(false);
        // A pack sets the time left to its own amount instead of adding to it: after Sec30 with
        // 8.5 s left the clock reads 30. It costs 100 coins (600 to 500), and Sec60 plus Sec90
        // then spend the other 500.
        Click("Sec30");
        Assert.Equal(30f, Ui.TimeLeft);
        Assert.Equal(500, PlayerPrefs.GetInt("CoinsController"));
        Assert.False(On("Store"));
        Running(true);
        Click("Sec60");
        Assert.Equal(60f, Ui.TimeLeft);
        Click("Sec90");
        Assert.Equal(90f, Ui.TimeLeft);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinsController"));
        // 90 − 85 leaves 5 s, under ten again, yet the store does not reopen.
        Do("run 85");
        Assert.False(On("Store"));
    }

    [Fact]
    public void Time_store_with_too_few_coins_shows_the_error_spends_nothing_and_its_crosses_close_it()
    {
        PlayerPrefs.SetInt("CoinsController", 99);
        Level(0);
        Do("run 43.5");
        float left = Ui.TimeLeft;
        // 99 coins are one short of the 100 a 30-second pack costs, so the purchase is refused and
        // the clock keeps its value.
        Click("Sec30");
        Assert.True(On("ErrorPopup") && On("Store"));
        Assert.Equal(99, PlayerPrefs.GetInt("CoinsController"));
        Assert.Equal(left, Ui.TimeLeft);
        Running(false);
        // TimePopupCross1 closes the error and the store together and resumes play.
        Click("TimePopupCross1");
        Assert.True(!On("ErrorPopup") && !On("Store"));
        Running(true);
        Level(0);
        Do("run 43.5");
        // The other cross closes the store with no error open; the check waits a second and needs
        // play running again.
        Click("TimePopupCross");
        Do("run 1");
        Assert.False(On("Store"));
        Running(true);
    }

    [Fact]
    public void Revive_panel_opens_under_0_2_health_once_a_video_is_ready_and_No_resumes()
    {
        ConsoliAds.Instance.SetRewardedVideoReady(false);
        Level(0);
        // Five hits bring health under 0.2, but while no video is ready the revive panel stays
        // shut.
        Hits(5);
        Assert.False(On("RevivePanel"));
        ConsoliAds.Instance.SetRewardedVideoReady(true);
        // Once a video is ready, the panel opens within a short run, without another hit.
        Do("run 0.02");
        Assert.True(On("RevivePanel"));
        Running(false);
        Click("NoForRevive");
        Do("run 1");
        Assert.False(On("RevivePanel"));
        Running(true);
        // No resumes play and leaves health where the hits left it.
        Assert.Equal(0.15f, Constant.health, 3);
    }

    [Fact]
    public void Rewarded_video_revives_with_full_health_or_gives_30_seconds_and_resumes()
    {
        PlayerPrefs.SetInt("CoinsController", 300);
        Level(0);
        Do("run 43.5");
        // Buying 90 s first lets the later check tell a revive, which keeps the bought time, from
        // the flat 30 s the video gives otherwise.
        Click("Sec90");
        Hits(5);
        Assert.True(On("RevivePanel"));
        Assert.Contains("Ad: RewardedVideo shown and played to its end (scene 2)", Click("YesForRevive"));
        Running(true);
        Assert.Equal(1f, Constant.health);
        Assert.Equal(1f, Ui.healthh.fillAmount);
        // Five 1.6 s hits take 8 s off the 90 bought, so 80 to 90 s must remain after the revive.
        Assert.InRange(Ui.TimeLeft, 80f, 90f);
        Level(0);
        Do("run 43.5");
        // With the store open instead of the revive panel, the same button grants 30 s, closes the
        // store and resumes.
        Click("YesForRevive");
        Assert.False(On("Store"));
        Running(true);
        Assert.Equal(30f, Ui.TimeLeft);
    }

    [Fact]
    public void Pause_Resume_Escape_and_the_Restart_NextLevel_and_Home_buttons()
    {
        Level(0);
        // Pause shows an interstitial; Escape further down opens the same panel without one.
        Assert.Contains("Ad: Interstitial shown (scene 3)", Click("Pause"));
        Assert.True(On("PausePanel"));
        Running(false);
        Click("Resume");
        Assert.False(On("PausePanel"));
        Running(true);
        Assert.DoesNotContain("Ad:", Do("key Escape", "run 0.02"));
        Assert.True(On("PausePanel"));
        Running(false);
        // Each scene change needs a short run before its load appears in the log.
        Assert.Contains("scene SmallCity", Do("click GamePlayUIController.PauseRestart", "run 0.04"));
        Assert.False(On("PausePanel"));
        Running(true);
        Click("Pause");
        Assert.Contains("scene SmallCity", Do("click GamePlayUIController.Restart", "run 0.04"));
        Running(true);
        // NextLevel raises the index from 0 to 1 before reloading, so level[1] is on afterwards.
        Assert.Contains("scene SmallCity", Do("click GamePlayUIController.NextLevel", "run 0.04"));
        Assert.Equal(1, Constant.levelControllerVar);
        Assert.True(On("level[1]"));
        Assert.Contains("scene MainMenu", Do("click GamePlayUIController.Home", "run 0.04"));
    }

    [Fact]
    public void In_game_settings_switch_panels_and_control_modes()
    {
        Level(0);
        Click("Pause");
        Click("Settings");
        Assert.True(!On("PausePanel") && On("Modes2Panel"));
        Click("ControllModes");
        Assert.True(On("SettingImage") && !On("Modes2Panel"));
        // Mode 1 is the steering wheel, mode 2 the accelerometer with its own Brake, and mode 0
        // left and right buttons with OrignalBrake; each click shows only its own tick.
        Click("Steering");
        Assert.True(On("Steer_tick") && On("SteeringImage") && !On("LeftButton") && !On("Simple_tick"));
        Assert.Equal(1, Constant.ControlModeDecider);
        Click("Accel");
        Assert.True(On("Acc_tick") && On("Brake") && !On("OrignalBrake") && !On("SteeringImage"));
        Assert.Equal(2, Constant.ControlModeDecider);
        Click("Simple");
        Assert.True(On("Simple_tick") && On("LeftButton") && On("RightButton") && On("OrignalBrake") && !On("Brake"));
        Assert.Equal(0, Constant.ControlModeDecider);
        Click("back1");
        Assert.False(On("SettingImage"));
        Running(true);
        Click("Pause");
        Click("Settings");
        Click("GamePlayModes");
        Assert.True(On("DayNightPanel") && !On("Modes2Panel"));
        Click("back2");
        Assert.True(On("Modes2Panel") && !On("DayNightPanel"));
        Click("back");
        Assert.False(On("Modes2Panel"));
        Running(true);
        Assert.Equal(1f, AudioListener.volume);
        // ModeButtonClicked opens the day-night panel straight from play and stops the game clock.
        Click("ModeButtonClicked");
        Assert.True(On("DayNightPanel"));
        Assert.False(Constant.time);
        // The panel is forced on with set so GoBackLevel2 can be checked closing it and resuming
        // play.
        Do("set GoBackLevel2Panel on", "click GamePlayUIController.GoBackLevel2");
        Assert.False(On("GoBackLevel2Panel"));
        Running(true);
    }

    [Fact]
    public void Night_Day_and_Rain_modes_set_the_sky_and_resume_play()
    {
        Level(0);
        Click("Pause");
        Click("Settings");
        Click("GamePlayModes");
        // Night uses skybox[1], sets ModeDecider and shows Loading for about a second while play
        // keeps running.
        Click("NightMode");
        Assert.Equal("skybox[1]", RenderSettings.skybox.name);
        Assert.True(Constant.ModeDecider && On("Loading") && !On("DayNightPanel"));
        Running(true);
        Assert.Equal(1f, AudioListener.volume);
        Do("run 1.02");
        Assert.False(On("Loading"));
        Click("ModeButtonClicked");
        // Day goes back to skybox[0] with white ambient light; Rain keeps the day sky but sets
        // ModeDecider true as night does.
        Click("DayMode");
        Assert.Equal("skybox[0]", RenderSettings.skybox.name);
        Assert.Equal(Color.white, RenderSettings.ambientLight);
        Assert.False(Constant.ModeDecider || On("DayNightPanel"));
        Click("RainMode");
        Assert.True(Constant.ModeDecider);
        Assert.Equal("skybox[0]", RenderSettings.skybox.name);
    }

    [Fact]
    public void Objective_screen_of_each_level_opens_11_5_s_in_and_back3_closes_it()
    {
        // Each pair is a level and its objective screen; levels 5 and 15 share screen 3. Each
        // screen opens between 11.4 s and 11.6 s and pauses play.
        foreach (var (level, screen) in new[] { (2, 0), (7, 1), (4, 2), (5, 3), (15, 3) })
        {
            Level(level);
            Do("run 11.4");
            Assert.False(On($"LevelObjectiveScreen[{screen}]"));
            Do("run 0.2");
            Assert.True(On($"LevelObjectiveScreen[{screen}]"));
            Running(false);
        }
        // back3 closes the screen still open from the last level, resumes play and leaves
        // Constant.time1 true.
        Click("back3");
        Assert.False(On("LevelObjectiveScreen[3]"));
        Running(true);
        Assert.True(Constant.time1);
    }

    [Fact]
    public void Level_14_opens_its_objective_screen_and_back3_starts_its_countdown()
    {
        Level(14);
        Do("run 11.6");
        Assert.True(On("LevelObjectiveScreen[4]"));
        Assert.Equal(0f, Time.timeScale);
        Click("back3");
        Do("run 1");
        Assert.False(On("LevelObjectiveScreen[4]"));
        // One second after back3 about 199 s remain, so the level-14 countdown begins at 200 s
        // only once the screen closes.
        Assert.InRange(Ui.TimeLeft, 198.9f, 199.1f);
    }

    [Fact]
    public void Pausing_holds_back_the_objective_screen_and_the_countdown()
    {
        Level(2);
        Do("run 5");
        Click("Pause");
        float left = Ui.TimeLeft;
        // 20 s paused would pass the opening time, but neither the screen nor the countdown moves.
        Do("run 20");
        Assert.False(On("LevelObjectiveScreen[0]"));
        Assert.Equal(left, Ui.TimeLeft);
        Click("Resume");
        // 5 + 7 = 12 s of running time passes 11.5 s, so the screen opens only after resuming.
        Do("run 7");
        Assert.True(On("LevelObjectiveScreen[0]"));
    }

    [Fact]
    public void Staying_in_the_parking_spot_counts_down_leaving_resets_it_and_staying_on_wins()
    {
        Level(0);
        // After 0.5 s in the spot the park countdown still reads 3; a second later its screen and
        // green line are on and the game clock is stopped.
        Do("trigger enter ParkingSpot", "run 0.5");
        Assert.Equal(3f, Find<ParkIt>().timeLeft);
        Do("run 1");
        Assert.True(On("countdownScreen") && On("greenLine"));
        Assert.False(Constant.time);
        Assert.True(Find<ParkIt>().timeLeft < 4f);
        // Leaving resets timeLeft to 4, swaps the green line for the yellow one and restarts the
        // game clock.
        Do("trigger exit ParkingSpot");
        Assert.Equal(4f, Find<ParkIt>().timeLeft);
        Assert.True(On("YellowLine") && !On("greenLine") && !On("countdownScreen") && Constant.time);
        // Three seconds outside the spot count for nothing; only an unbroken stay after
        // re-entering succeeds.
        Assert.DoesNotContain("LevelSuccessFunction", Do("run 3"));
        Assert.Contains("LevelSuccessFunction", Do("trigger enter ParkingSpot", "run 3"));
        Assert.True(On("SuccessPanel"));
    }

    [Fact]
    public void Parking_after_one_hit_pays_100_coins_and_2_stars_unlocks_the_next_level_and_pauses()
    {
        PlayerPrefs.SetInt("LevelController", 1);
        Level(0);
        // One hit leaves health in the two-star band: 100 coins, and LevelController rises from 1
        // to 2 because level 0 was the highest open level.
        Do("trigger enter Obstacle", "trigger exit Obstacle", "trigger enter ParkingSpot", "run 2.5");
        Assert.True(On("SuccessPanel") && On("star2") && !On("star1") && !On("star3"));
        Assert.Equal("100", Text("scoreCoins"));
        Assert.Equal(100, PlayerPrefs.GetInt("CoinsController"));
        Assert.Equal(2, Constant.getStars(0));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelController"));
        Do("run 1");
        // A second later play is paused, and health is back to 1 for the next run.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, Constant.health);
    }

    [Fact]
    public void Success_pays_by_health_band_and_unlocks_only_from_the_highest_level()
    {
        PlayerPrefs.SetInt("LevelController", 3);
        Level(0);
        // Coins read 50 and then 200 after these two successes, and stars follow health: 0.32
        // gives one and 1 gives three.
        foreach (var (health, coins, stars) in new[] { (0.32f, 50, 1), (1f, 200, 3) })
        {
            Constant.health = health;
            Do("click GameController.LevelSuccessFunc");
            Assert.Equal(coins, PlayerPrefs.GetInt("CoinsController"));
            Assert.Equal(stars, Constant.getStars(0));
        }
        Assert.True(On("star1") && On("star3") && On("NextButton") && On("Replay"));
        // LevelController stays at 3, because level 0 is below the highest open level.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelController"));
        // LevelSuccessFunc1 raises coins from 200 to 350 and shows ReplayLevel10 in place of Next
        // and Replay.
        Do("click GameController.LevelSuccessFunc1");
        Assert.Equal(350, PlayerPrefs.GetInt("CoinsController"));
        Assert.True(On("ReplayLevel10") && !On("NextButton") && !On("Replay"));
    }

    [Fact]
    public void Level_12_success_rates_by_time_left()
    {
        // Level 12 rates by time left: 350 s shows text 0, 200 s text 1 and 50 s text 2, and
        // exactly one of the three is on each time.
        foreach (var (left, shown) in new[] { (350f, 0), (200f, 1), (50f, 2) })
        {
            Level(12);
            Find<GameController>().TimeLeft = left;
            Do("click GameController.LevelSuccessFunc");
            for (int i = 0; i < 3; i++) Assert.Equal(i == shown, On($"ScoreTextLastLevel[{i}]"));
        }
    }

    [Fact]
    public void Level_6_fail_rates_by_health()
    {
        // Level 6 fails with a rating by health: full health shows text 2, 0.83 text 1 and 0.32
        // text 0.
        foreach (var (health, shown) in new[] { (1f, 2), (0.83f, 1), (0.32f, 0) })
        {
            Level(6);
            Constant.health = health;
            Do("click GameController.LeveFailFunc");
            for (int i = 0; i < 3; i++) Assert.Equal(i == shown, On($"ScoreTextLastLevel[{i}]"));
            Assert.True(On("FailPanel"));
        }
    }
}
