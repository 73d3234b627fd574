/*
 * When the gameplay scene starts, enables the level object for Constant.levelControllerVar and
 * disables the one before it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
public class LevelsManager : MonoBehaviour {

	public GameObject[] level;
	// Use this for initialization
	void Start () {
		GameAnalytics.NewDesignEvent ("Level Selection ",Constant.levelControllerVar);
		Debug.LogError (Constant.levelControllerVar + " levle no. is loaded");
		// Index must be below level.Length.
		level [Constant.levelControllerVar].SetActive (true);
		if (Constant.levelControllerVar == 0) {

			level [Constant.levelControllerVar].SetActive (true);
		}
		else{
			
			level [Constant.levelControllerVar-1].SetActive (false);
		}
		Debug.Log ("GamePlay     " + Constant.levelControllerVar);
	}
	// Update is called once per frame
	void Update () {

	}
}
