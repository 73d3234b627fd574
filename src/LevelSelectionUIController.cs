/*
 * Runs the level-select screen. Picking a level stores it in Constant.levelControllerVar, the play
 * button loads the gameplay scene behind a loading overlay, back restores the main-menu bike
 * display, and Escape opens a quit prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class LevelSelectionUIController : MonoBehaviour
{
	public GameObject LevelSelectionImage;
	public GameObject upperbar; 
	public static int counter;
	public GameObject LoadingAfterClickPlayButton;

	public GameObject MainMenuBike;

	public GameObject KeyEscapePopuP3;

	void Update(){
		if (LevelSelectionImage.activeSelf && Input.GetKeyDown (KeyCode.Escape)) {
			KeyEscapePopuP3.SetActive (true);
		}
	}

	public void NoForEscape(){
		AudioManager.instance.PlayButtonSound ();
		KeyEscapePopuP3.SetActive (false);
	}

	public void YesForEscape(){
		AudioManager.instance.PlayButtonSound ();
		Application.Quit ();
	}

	public void BackButton(){
		Constant.exit1 = true;
		AudioManager.instance.PlayButtonSound ();
		upperbar.SetActive (true);
		LevelSelectionImage.SetActive (false);
		MainMenuBike.SetActive (true);
		for (int i = 0; i < bikeSelectionObjects.Length; i++) {

			bikeSelectionObjects [i].gameObject.SetActive (true);
		}
		// BikeSelectionUI.bikeNumber must be a valid index into bikeSpecifications.
		bikeSpecifications [BikeSelectionUI.bikeNumber].SetActive (true);
	}
	public void  LevelSelectionPlayButton(){
		AudioManager.instance.PlayButtonSound ();
		SceneManager.LoadScene ("SmallCity (Touch) 1");
		LoadingAfterClickPlayButton.SetActive(true);
		// The gameplay Start replaces this limit for levels 0 to 15.
		Constant.timeIncrease = 70f;
		Invoke ("wait", 5f);
	}
	public void wait(){
		LoadingAfterClickPlayButton.SetActive (false);
	}
	public void GoingToSelectLevel(int select){
		AudioManager.instance.PlayButtonSound ();
		// Called with the level chosen before this one, since levelControllerVar changes only
		// below.
		Constant.getStars (Constant.levelControllerVar);
		counter = select;
		Constant.levelControllerVar = select ;
		Debug.Log("/////////////////////////////////////      "+Constant.levelControllerVar);
	}
	public GameObject MenuBikes;
	public GameObject[] bikeSelectionObjects;
	public GameObject[] bikeSpecifications;

}
