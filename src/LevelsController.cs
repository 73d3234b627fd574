using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
/// <summary>
/// Unlocks level buttons and shows earned stars from the saved LevelController count, which
/// defaults to 1.
/// </summary>
public class LevelsController : MonoBehaviour {

	public GameObject[] Levels;
	public Button[] LevelSelectionButton;
	public GameObject[] Lock;
	public int levelvar;
	public  GameObject[] Star;
	public levelstarts[] obj;
	// Use this for initialization
	void Start () 
	{

		Debug.Log ("=-=-=-=-=-=-=-=-=-=-=-=-THAAAAAAAA"+levelvar);
		if(!PlayerPrefs.HasKey("LevelController"))
		{
			PlayerPrefs.SetInt("LevelController",1);
		}
		levelvar = PlayerPrefs.GetInt ("LevelController");
		Debug.Log ("=-=-=-=-=-=-=-=-=-=-=-=-qehfdoiu"+levelvar);
		for (int i= 0;i<levelvar;i++)
		{
			// At 15 or more unlocked, the inner loop does all levels at once and repeats for every
			// outer pass. It lights the stars by the same rule as the branch below.
			if(levelvar >= 15 )
			{
				for(int level = 0;level<levelvar;level++){
				
					
					if(Constant.getStars(level) > 0) {
						obj[level].Star[Constant.getStars(level)-1].SetActive(true);
					}
					LevelSelectionButton [level].interactable = true;
					Lock [level].SetActive (false);
					
				}
			}else{
				Debug.Log("OKAEHFBKJESAFHIUEWHFOKJEWIFJEWHFDUOIEWNFK;LJDFL,NEFKJEWMFLPHEWLKFMEWQKOJFNEWMLKFGPOEWJFIHJEWBFLKJEWBGF");
				LevelSelectionButton [i].interactable = true;
			Lock [i].SetActive (false);
			// A star count of 0 shows no star; count n lights Star[n-1].
			if (Constant.getStars (i) - 1 >= 0) {
				obj [i].Star [Constant.getStars (i) - 1].SetActive (true);
			
			}
			}

		}

	}
	

	// Update is called once per frame
	void Update () {
	
	}
	public void UnlockedLevels()
	{

	}

}
