/*
 * Handles a consent popup: accepting swaps its buttons, and OK hides it, stores the consent flag
 * as 1 and turns on camera control.
 */
using UnityEngine;

public class GDRPPopupCallbacks : MonoBehaviour 
{
		public GameObject AccetptButton;
		public GameObject AfterAccetpt;
		public GameObject OkButton;
		public GameObject AfterOk;
		public GameObject CameraMovementScript;
		
	// Use this for initialization
	public void Start () 
	{
	
          // Seeds the flag only on first run, so a stored 1 survives restarts.
          if(!PlayerPrefs.HasKey("GDRPEnable")){
		  PlayerPrefs.SetInt("GDRPEnable",0);
		  
		  
		  }
		  
		  
		  
          
	}
	
	public void OnPrivacyButtonClicked()
	{
	
	
	  Application.OpenURL("https://privacy.example"); 
	
	
	
	}
	
	public void AcceptedButtonClicked()
	{
	
	AccetptButton.SetActive(false);
	AfterAccetpt.SetActive(true);
	
	OkButton.SetActive(false);
	AfterOk.SetActive(true);
	
	
	
	
	}
	
	public void OnOkButtonClicked()
	{
	gameObject.SetActive(false);
	
	PlayerPrefs.SetInt("GDRPEnable",1);
	// Requires the referenced object to carry this controller component.
	CameraMovementScript.gameObject.GetComponent<EVP.VehicleCameraController>().enabled=true;
	
	
	
	
	}
}
