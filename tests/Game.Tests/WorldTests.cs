/*
 * Drives the city level through trigger, hit, mouse, key and run commands to check damage,
 * zombies, passenger pick-ups and drop-offs, traffic, camera clips, the consent popup and the
 * minimap. Begin selects a level through Constant.levelControllerVar before loading and closes the
 * intro screens, and Ride plays one full pick-up and drop-off with waits long enough for each
 * cutscene. Timings are checked by running the clock just short of and just past a threshold, and
 * health by the exact amount each hit subtracts from the starting 1.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Move = SWS.splineMove.MoveState;

public class WorldTests : Play
{
    const string City = "SmallCity (Touch) 1";

    /// <summary>Starts level n with the camera intro and the objective screen closed.</summary>
    static void Begin(int level)
    {
        // Set before loading so the scene starts as that level.
        Constant.levelControllerVar = level;
        Load(City);
        Do("click GameController.Close", "click GamePlayUIController.back3");
    }

    /// <summary>Stays in a pick-up point until the passenger is on, then in the drop-off until its cutscene ends.</summary>
    static string Ride(string pickUp = "PickUpPoint")
    {
        // 9.5 s outlasts the pick-up sequence, which has the passenger on by 8.9 s, and 8.3 s
        // outlasts the drop-off cutscene.
        return Do("trigger enter " + pickUp, "run 9.5", "trigger exit " + pickUp,
            "trigger enter DropUpPoint", "run 8.3", "trigger exit DropUpPoint");
    }

    [Fact]
    public void Hitting_an_obstacle_costs_0_17_health_once_per_1_5_s_and_fails_the_level_when_spent()
    {
        Load(City);
        ConsoliAds.Instance.SetRewardedVideoReady(false);
        // The second enter falls inside the cooldown, so only one hit counts: 1 − 0.17 = 0.83.
        Assert.Contains("Sound: CollisionSound", Do("trigger enter Obstacle", "trigger exit Obstacle", "trigger enter Obstacle"));
        Assert.Equal(0.83f, Constant.health, 3);
        Assert.Equal(0.83f, Find<GamePlayUIController>().healthh.fillAmount, 3);
        // Each 1.6 s wait exceeds the 1.5 s cooldown, so five more hits count: 0.83 − 5 × 0.17 =
        // −0.02.
        for (int i = 0; i < 5; i++) Do("run 1.6", "trigger exit Obstacle", "trigger enter Obstacle");
        Assert.False(On("FailPanel"));
        // The fail panel only appears after a further 0.5 s, and the game is then paused with
        // timeScale 0.
        Do("run 0.5");
        Assert.True(On("FailPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Obstacles_do_no_damage_while_the_level_keeps_the_collision_timer_off()
    {
        Constant.levelControllerVar = 7;
        Load(City);
        // On level 7 the collision sound still plays but health stays at 1.
        Assert.Contains("Sound: CollisionSound", Do("trigger enter Obstacle"));
        Assert.Equal(1f, Constant.health);
    }

    [Fact]
    public void A_zombie_chases_the_bike_bites_and_screams_then_walks_on()
    {
        Load(City);
        var zombie = Obj("Zombie");
        var anim = zombie.GetComponent<Animator>();
        // Bike placed 5 units away; after 1 s the zombie walks and its agent targets the bike's
        // position.
        Obj("Bike").transform.position = new Vector3(0f, 0f, 5f);
        Do("run 1");
        Assert.True(anim.GetBool("Walk"));
        Assert.Equal(Obj("Bike").transform.position, zombie.GetComponent<NavMeshAgent>().destination);
        Assert.Contains("Sound: Zombie", Do("trigger enter Zombie"));
        Assert.True(anim.GetBool("Bite") && On("DamageImage"));
        // A bite costs 0.09: 1 − 0.09 = 0.91, and the zombie's spline is paused while it bites.
        Assert.Equal(0.91f, Constant.health, 3);
        Assert.Equal(Move.Paused, zombie.GetComponent<SWS.splineMove>().state);
        // Within 2.1 s of the bike leaving, the bite and damage image clear and the spline moves
        // again.
        Do("trigger exit Zombie", "run 2.1");
        Assert.False(anim.GetBool("Bite") || On("DamageImage"));
        Assert.True(anim.GetBool("Walk"));
        Assert.Equal(Move.Moving, zombie.GetComponent<SWS.splineMove>().state);
    }

    [Fact]
    public void A_zombie_dies_only_when_hit_at_7_5_or_more_and_a_second_hit_stops_no_frames()
    {
        Load(City);
        var zombie = Obj("Zombie");
        // 7.4 is below the 7.5 threshold; 7.5 itself kills, so the bound is inclusive.
        Do("hit Zombie 7.4");
        Assert.False(zombie.GetComponent<Animator>().GetBool("Death"));
        Do("hit Zombie 7.5");
        Assert.True(zombie.GetComponent<Animator>().GetBool("Death"));
        Assert.Equal(Move.Stopped, zombie.GetComponent<SWS.splineMove>().state);
        Do("hit Zombie 8");
        int frame = Time.frameCount;
        Do("run 5.1");
        Assert.True(zombie == null);
        // 5.1 s at 0.02 s a frame is 255 frames, so the extra hit on a dead zombie adds no frames,
        // and the zombie is destroyed by then.
        Assert.Equal(frame + 255, Time.frameCount);
    }

    [Fact]
    public void The_level_7_zombie_bites_and_fails_the_level_once_health_is_below_0()
    {
        Constant.levelControllerVar = 7;
        Load(City);
        var anim = Obj("ZombieLevel7").GetComponent<Animator>();
        Do("trigger enter ZombieLevel7");
        // A level 7 bite costs 0.025: 1 − 0.025 = 0.975.
        Assert.Equal(0.975f, Constant.health, 3);
        Assert.True(anim.GetBool("Bite"));
        // From 0.03 one bite leaves 0.005, still not below 0; the second gives −0.02 and fails the
        // level.
        Constant.health = 0.03f;
        Do("trigger exit ZombieLevel7", "trigger enter ZombieLevel7");
        Assert.False(On("FailPanel"));
        Do("trigger exit ZombieLevel7", "trigger enter ZombieLevel7");
        Assert.True(On("FailPanel"));
    }

    [Fact]
    public void Staying_at_the_pick_up_point_calls_the_civilian_to_the_bike_and_takes_them_on()
    {
        Begin(2);
        // Timeline from entering: the help call by 3.1 s, the fader and walk by 5.7 s, the
        // passenger on by 8.9 s, the hurry-up by 9.9 s.
        Assert.Contains("Help", Do("trigger enter PickUpPoint", "run 3.1"));
        Do("run 2.6");
        Assert.True(On("Screenfader") && On("SimplePanel") && On("CameraViewForLevel3"));
        var civilian = Obj("Civilian");
        Assert.True(civilian.GetComponent<Animator>().GetBool("Walk"));
        Assert.InRange(civilian.transform.position.x, 9f, 11f);
        Do("run 3.2");
        Assert.True(On("Sawariyan[0]") && On("DropUpPoint") && On("EndingArrows") && Constant.IsPassengersOn);
        Assert.False(On("PickUpPoint") || On("CameraViewForLevel3"));
        Assert.Contains("Sound: CivilianHurryUp", Do("run 1"));
        // The pick-up counts as one task.
        Assert.Equal(1, Constant.Level5tasks);
    }

    [Fact]
    public void The_civilian_walks_to_the_bike_again_in_the_next_level()
    {
        Begin(2);
        Ride();
        // A second level repeats the walk, so the civilian is again near x 10 by 5.7 s.
        Begin(3);
        Do("trigger enter PickUpPoint", "run 5.7");
        Assert.InRange(Obj("Civilian").transform.position.x, 9f, 11f);
    }

    [Fact]
    public void Staying_in_the_drop_off_ends_the_level_once()
    {
        Begin(2);
        var said = Ride();
        // Staying the whole drop-off prints the success call exactly once.
        Assert.Single(Regex.Matches(said, "LevelSuccessFunction"));
        // Fresh prefs and no menu load, so the 150 coins are those one success awards.
        Assert.Equal(150, PlayerPrefs.GetInt("CoinsController"));
        Assert.True(On("SuccessPanel"));
        Assert.False(On("Sawariyan[0]"));
    }

    [Fact]
    public void Level_4_takes_three_passengers_before_it_ends()
    {
        // Level 4 runs three rides: the first pick-up, the middle passenger, then the third opened
        // with PickT3.
        Begin(4);
        Ride();
        Assert.False(On("SuccessPanel"));
        Assert.True(On("MiddlePickPassenger") && On("Arrowss"));
        Ride("MiddlePickPassenger");
        Assert.False(On("SuccessPanel"));
        Assert.True(On("PickT3") && On("PickUpPoint"));
        Assert.Contains("LevelSuccessFunction", Ride());
        Assert.True(On("SuccessPanel"));
    }

    [Fact]
    public void Level_5_free_mode_opens_the_next_pick_up_after_each_drop_off()
    {
        // Level 5 stays in its first half and opens the next pick-up after each drop-off.
        Begin(5);
        Ride();
        Assert.False(On("SuccessPanel"));
        Assert.True(On("PickT2") && On("PickUpPoint") && Constant.FirstHalf);
        Ride();
        Assert.False(On("SuccessPanel") || On("PickT2"));
        Assert.True(On("PickT3") && On("PickUpPoint") && Constant.FirstHalf);
        Ride();
        // A fourth pick-up hides PickT3.
        Do("trigger enter PickUpPoint", "run 9.5");
        Assert.False(On("PickT3"));
    }

    [Fact]
    public void A_traffic_car_waits_with_still_wheels_while_the_bike_is_in_front_then_drives_on()
    {
        Load(City);
        var wheel = Obj("Wheel").transform;
        var car = Obj("TrafficCar").GetComponent<SWS.splineMove>();
        float angle = wheel.eulerAngles.x;
        Do("run 0.1");
        // Wheels turn while the car drives.
        Assert.NotEqual(angle, wheel.eulerAngles.x);
        Do("trigger enter CarFront");
        angle = wheel.eulerAngles.x;
        Do("run 1");
        Assert.Equal(Move.Paused, car.state);
        // With the bike in front the car pauses and the wheel angle stays fixed.
        Assert.Equal(angle, wheel.eulerAngles.x);
        Do("trigger exit CarFront", "run 0.1");
        Assert.Equal(Move.Moving, car.state);
        Assert.NotEqual(angle, wheel.eulerAngles.x);
    }

    [Fact]
    public void The_camera_plays_its_field_of_view_clips()
    {
        Load(City);
        var anim = Obj("Main Camera").GetComponent<Animation>();
        Do("click CameraController.cameraAnimation");
        // lastPlayed records the clip the camera controller asked to play.
        Assert.Equal("FiledOfView", anim.lastPlayed);
        Do("click CameraController.cameraReverseAnimation");
        Assert.Equal("FiledOfView 1", anim.lastPlayed);
    }

    [Fact]
    public void Accepting_the_GDPR_popup_saves_consent_and_enables_the_vehicle_camera()
    {
        Load(City);
        // The −1 default is returned only when the key is absent, so 0 shows the popup wrote 0 on
        // load.
        Assert.Equal(0, PlayerPrefs.GetInt("GDRPEnable", -1));
        // The privacy button prints the link it opens.
        Assert.Contains("Open URL: https://privacy.example", Do("click GDRPPopupCallbacks.OnPrivacyButtonClicked"));
        Do("click GDRPPopupCallbacks.AcceptedButtonClicked");
        Assert.False(On("AccetptButton") || On("OkButton"));
        Assert.True(On("AfterAccetpt") && On("AfterOk"));
        Do("click GDRPPopupCallbacks.OnOkButtonClicked");
        Assert.False(On("GDRPPopup"));
        // The vehicle camera is enabled only once the OK button closes the popup.
        Assert.True(Obj("Main Camera").GetComponent<EVP.VehicleCameraController>().enabled);
        Load(City);
        // After a reload the saved consent reads 1.
        Assert.Equal(1, PlayerPrefs.GetInt("GDRPEnable"));
    }

    [Fact]
    public void The_minimap_marks_a_clicked_ground_point_and_H_flashes_it_while_the_bot_wanders()
    {
        Load(City);
        // The click marks a minimap item at x 30, z 40 with y 0.
        Assert.Contains("MiniMap: item created at (30, 0, 40)", Do("mouse 30 40", "run 0.02"));
        Assert.Contains("MiniMap: hit effect 1", Do("key H", "run 0.02"));
        // The bot still has a navigation path, so it keeps wandering.
        Assert.True(Obj("Bot").GetComponent<NavMeshAgent>().hasPath);
    }
}
