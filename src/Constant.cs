/*
 * Holds static game state shared by the scene scripts, plus saved star counts per level in
 * PlayerPrefs. resetConstant puts per-run flags back to their starting values, and both
 * GameController.Start and this component's Start call it.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{

    public static int bikeIndex =0;
    public static int levelControllerVar =0;
    public static bool IsPassengersOn = false;
    public static bool ScreemsHandle = true;
    public static bool time = true;
    public static bool time1 = false;
    public static bool collisionDetect = true;
    public static float timeIncrease =0f;
    public static int collision =1;
	public static bool touch;
    public static bool exit =true;
	public static int StarHandler;
    public static int coins;
	public static bool MuteManager =true;
	public static bool exit1 =false;
	public static bool exit2=false;
	public static bool Steer =false;
	public static bool Accel =false;
	public static bool Simple =false;
	/// <summary>
	/// Full health is 1. Each hit counted by CollisionDetector while time1 is set subtracts 0.17,
	/// and GameController turns the remaining value into stars.
	/// </summary>
	public static float health =1f;
	public static bool col =true;

	public static bool Ads =true;
	public static bool ModeDecider =false;
	public static int ControlModeDecider=0;
	public static float timeLeft;
	public static float RemainHealth;
	public static bool FirstHalf =true;
	public static bool Level3_Walk_Animation =false;
	public static bool SecondHalf=false;
	public static bool ZombieAttackTime =true;
	public static int Level5tasks=0;
	public static int FreeModetasks=0;
	public static bool dec=false;
	public static bool Skiphandler=true;
	public static bool ReviveHealth=false;
	public static bool ReviveTime = false;
    // Use this for initialization
    void Start()
    {
		resetConstant ();


    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
    //Star Methods here
    public static int getStars(int levelnum)
    {

        // The key is "Stars" plus the level number, e.g. Stars3; a level with nothing saved reads
        // 0.
        return PlayerPrefs.GetInt("Stars" + levelnum, 0);
    }

    /// <summary>
    /// A level keeps its best count: only a higher value replaces the saved one, e.g. 2 followed
    /// by 1 leaves 2.
    /// </summary>
    public static void SetStars(int levelnum, int stars)
    {
        if (getStars(levelnum) < stars)
            PlayerPrefs.SetInt("Stars" + levelnum, stars);
    }
	/// <summary>
	/// Selection values such as bikeIndex, levelControllerVar and ControlModeDecider are left
	/// untouched, so choices made in menus survive the reset.
	/// </summary>
	public static void resetConstant()
	{
		SecondHalf = false;
		FirstHalf = true;
		health =1f;
		Level3_Walk_Animation =false;
		ZombieAttackTime =true;
		dec = false;
		FreeModetasks=0;
		Level5tasks=0;
		time1 = false;
		col = true;
		exit = true;
		exit1 =false;
		exit2=false;
		time =true;
		ScreemsHandle=true;
		IsPassengersOn = false;
		Skiphandler = true;
		Ads=true;
		ReviveHealth =false;
		ReviveTime =false;
	}
}
