/*
 * Drives the bike selection screen: arrow buttons step a shared static index through the bike
 * models, showing one model and its specification panel at a time. For bikes numbered 2 to 8, a
 * price, lock icon and buy button appear while that bike's saved lock flag is 0. Lock flags are
 * read from PlayerPrefs in Start and again in Reset, so the arrow handlers see whatever was saved
 * at the last of those calls. Back returns to the main menu and Play moves on to level selection,
 * each toggling a fixed set of menu objects, while Escape on this screen opens a quit popup.
 */
using UnityEngine;
public class BikeSelectionUI : MonoBehaviour {

	public GameObject 	MainMenuPlayButton;
	public GameObject 	KeyEscapePopuP2;		
	public GameObject 	MenuBikes;  
	public GameObject 	BikeSelectionNextButton;
	public GameObject 	RateUsButton;
	public GameObject 	MoreAppsButton;
	public GameObject 	BackButton;
	public GameObject   ForwardArrow;
	public GameObject   BackwardArrow;
	public GameObject 	LevelSelectionImage;
	public GameObject   Store;
	public GameObject   Option;	
	/// <summary>
	/// bikes and bikesSpecifications are both indexed by bikeNumber, and NextBike can reach index
	/// 7, so each array needs at least 8 entries.
	/// </summary>
	public GameObject[] bikes;
	public GameObject[] bikesSpecifications;
	/// <summary>
	/// The lock, Buy and price objects carry the bike's 1-based number: index 1 of the arrays uses
	/// the objects numbered 2, and index 7 uses those numbered 8. Index 0 has no such objects and
	/// is always shown without purchase UI.
	/// </summary>
	public GameObject BikeLock2;
	public GameObject BikeLock3;
	public GameObject BikeLock4;
	public GameObject BikeLock5;
	public GameObject BikeLock6;
	public GameObject BikeLock7;
	public GameObject BikeLock8;
	public GameObject Buy2;
	public GameObject Buy3;
	public GameObject Buy4;
	public GameObject Buy5;
	public GameObject Buy6;
	public GameObject Buy7;
	public GameObject Buy8;
	public GameObject Bike2Price;
	public GameObject Bike3Price;
	public GameObject Bike4Price;
	public GameObject Bike5Price;
	public GameObject Bike6Price;
	public GameObject Bike7Price;
	public GameObject Bike8Price;
	public GameObject MainMenuBike;
	public GameObject BGimage;
	public int []price;
	public GameObject upperbar;
	/// <summary>
	/// Because this is static, the chosen index outlives this component and a scene reload, and
	/// Start shows the specification for whatever value it holds at that point.
	/// </summary>
	static public int bikeNumber=0;
	/// <summary>
	/// These fields copy the PlayerPrefs keys Bike2 to Bike8, where 0 means locked. GetInt returns
	/// 0 for a missing key, so a bike counts as locked until some code saves a nonzero value.
	/// </summary>
	public int bike2Lock;
	public  int bike3Lock;
	public int bike4Lock;
	public int bike5Lock;
	public int bike6Lock;
	public int bike7Lock;
	public int bike8Lock;
	public GameObject logo;
	public GameObject removeAds;
	public GameObject restore;

	// Use this for initialization
	void Start ()
	{
		// Only the specification panel is switched on here; the matching bike model is left as the
		// scene has it.
		bikesSpecifications[bikeNumber].SetActive (true);
		bike2Lock = PlayerPrefs.GetInt ("Bike2");
		bike3Lock = PlayerPrefs.GetInt ("Bike3");
		bike4Lock = PlayerPrefs.GetInt ("Bike4");
		bike5Lock = PlayerPrefs.GetInt ("Bike5");
		bike6Lock = PlayerPrefs.GetInt ("Bike6");
		bike7Lock = PlayerPrefs.GetInt ("Bike7");
		bike8Lock = PlayerPrefs.GetInt ("Bike8");
		print ("Bike Selection");
	}
	/// <summary>
	/// Rereads the lock flags so the arrow handlers pick up a purchase saved after Start. It
	/// changes no visible object, so the current bike's lock and buy icons stay as they are until
	/// the next arrow press.
	/// </summary>
	public void Reset()
	{
		bike2Lock = PlayerPrefs.GetInt ("Bike2");
		bike3Lock = PlayerPrefs.GetInt ("Bike3");
		bike4Lock = PlayerPrefs.GetInt ("Bike4");
		bike5Lock = PlayerPrefs.GetInt ("Bike5");
		bike6Lock = PlayerPrefs.GetInt ("Bike6");
		bike7Lock = PlayerPrefs.GetInt ("Bike7");
		bike8Lock = PlayerPrefs.GetInt ("Bike8");
	}

	// Update is called once per frame
	void Update ()
	{
		// Escape is handled only while BGimage, the selection background, is active. MenuBikes is
		// hidden behind the quit popup, and NoForEscape brings it back.
		if (BGimage.activeSelf && Input.GetKeyDown (KeyCode.Escape)) {
			MenuBikes.SetActive (false);
			KeyEscapePopuP2.SetActive (true);
		}
	}
	void Awake()
	{
		// Awake runs before Start, so the backward arrow starts hidden. PreviousBike hides it
		// again on reaching index 0, and NextBike shows it.
		BackwardArrow.SetActive (false);
	}
	public void NoForEscape()
	{
		MenuBikes.SetActive (true);
		AudioManager.instance.PlayButtonSound ();
		KeyEscapePopuP2.SetActive (false);
	}
	public void YesForEscape()
	{
		AudioManager.instance.PlayButtonSound ();

		Application.Quit ();
	}
	/// <summary>
	/// Returns from bike selection to the main menu, hiding the Buy, lock and price objects of every
	/// bike from 2 to 8.
	/// </summary>
	public void Back()
	{
		removeAds.SetActive (true);
		restore.SetActive (true);
		logo.SetActive (true);
		// Constant.exit is shared static state read outside this class; Play sets exit2 and clears
		// exit1 instead.
		Constant.exit = true;
		AudioManager.instance.PlayButtonSound ();
		BGimage.SetActive (false);
		upperbar.SetActive (true);
		BackButton.SetActive (false);
		MainMenuPlayButton.SetActive (true);
		BikeSelectionNextButton.SetActive (false);
		RateUsButton.SetActive (true);
		MoreAppsButton.SetActive (true);
		ForwardArrow.SetActive (false);
		BackwardArrow.SetActive (false);
		Store.SetActive (true);
		Option.SetActive (true);
		Buy2.SetActive (false);
		Buy3.SetActive (false);
		BikeLock2.SetActive (false);
		BikeLock3.SetActive (false);
		Bike2Price.SetActive (false);
		Bike3Price.SetActive (false);
		// Every specification panel is hidden, not just the current one, so whichever bike was
		// showing disappears.
		for(int i=0;i<bikesSpecifications.Length;i++)
		{
			bikesSpecifications[i].SetActive (false);
		}
		BackButton.SetActive (false);
		Buy2.SetActive (false);
		Buy3.SetActive (false);
		Buy4.SetActive (false);
		Buy5.SetActive (false);
		Buy6.SetActive (false);
		Buy7.SetActive (false);
		Buy8.SetActive (false);
		BikeLock4.SetActive (false);
		BikeLock5.SetActive (false);
		BikeLock6.SetActive (false);
		BikeLock7.SetActive (false);
		BikeLock8.SetActive (false);
		Bike4Price.SetActive (false);
		Bike5Price.SetActive (false);
		Bike6Price.SetActive (false);
		Bike7Price.SetActive (false);
		Bike8Price.SetActive (false);
	}
	public void Play()
	{
		Constant.exit2 = true;

		Constant.exit1 = false;
		// A missing RemoveAds key reads as 0, so the interstitial is shown unless a nonzero value
		// was saved.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			ConsoliAds.Instance.ShowInterstitial (1);
		}
		AudioManager.instance.PlayButtonSound ();
		MainMenuBike.SetActive (false);
	upperbar.SetActive (false);
		LevelSelectionImage.SetActive (true);
		for(int i=0;i<bikesSpecifications.Length;i++)
		{
			bikesSpecifications[i].SetActive (false);
		}
		BackButton.SetActive (false);
		BikeSelectionNextButton.SetActive (false);
		BGimage.SetActive (false);
	}

	public void NextBike()
	{
		AudioManager.instance.PlayButtonSound ();
			BackwardArrow.SetActive (true);
			// Post-increment stores the old index in Constant.bikeIndex, and the next line adds
			// one, so both end up equal. For example, from 2, bikeIndex is given 2, bikeNumber
			// becomes 3, and then bikeIndex becomes 3.
			Constant.bikeIndex=bikeNumber++;
		Constant.bikeIndex++;
			// Below 8, the new model and panel are shown and those at the previous index are
			// hidden.
			if (bikeNumber < 8) {
				bikes [bikeNumber].SetActive (true);
				bikesSpecifications [bikeNumber].SetActive (true);
				bikesSpecifications [bikeNumber - 1].SetActive (false);
				bikes [bikeNumber - 1].SetActive (false);
			} else {
				bikesSpecifications [bikeNumber].SetActive (true);
				bikes [bikeNumber].SetActive (true);
			}
			// Index 7 is the last bike, so the forward arrow is hidden there and only PreviousBike
			// can move on.
			if (bikeNumber == 7) {
				bikesSpecifications [bikeNumber].SetActive (true);
				ForwardArrow.SetActive (false);
				bikes [bikeNumber].SetActive (true);
			}
		// Each branch handles the bike just reached, with index n using bike (n+1)'s lock flag. If
		// locked (0), its price, lock and buy objects are shown and, for n from 2 to 7, the set of
		// the bike at n-1 that the arrow came from is hidden; if unlocked, both sets are hidden.
		// At index 1 the Bike3 set is hidden instead. Example: reaching index 3 with bike4Lock 0
		// shows Bike4Price, BikeLock4 and Buy4 and hides Bike3Price, BikeLock3 and Buy3.
		if (bikeNumber == 1)
		{
		
		if(bike2Lock == 0)
			{
				Bike3Price.SetActive (false);
				Bike2Price.SetActive (true);
			BikeLock2.SetActive (true);
			Buy2.SetActive (true);
			BikeLock3.SetActive (false);
			Buy3.SetActive (false);
			}
			else
			{
				Bike3Price.SetActive (false);
				Bike2Price.SetActive (false);
				BikeLock2.SetActive (false);
				BikeLock3.SetActive (false);
				Buy2.SetActive (false);
				Buy3.SetActive (false);
			}
		}
		else if (bikeNumber == 2)
		{
			if(bike3Lock == 0)
			{
				Bike2Price.SetActive (false);
				Bike3Price.SetActive (true);
			Buy2.SetActive (false);
			BikeLock3.SetActive (true);
			BikeLock2.SetActive (false);
			Buy3.SetActive (true);
			}
			else
			{
				Bike2Price.SetActive (false);
				Buy2.SetActive (false);
				Bike3Price.SetActive (false);
				BikeLock3.SetActive (false);
				BikeLock2.SetActive (false);
				Buy3.SetActive (false);
			}
		}
		else if(bikeNumber == 3)
		{
			if(bike4Lock == 0)
			{
				Bike3Price.SetActive (false);
				Bike4Price.SetActive (true);
			Buy3.SetActive (false);
			BikeLock4.SetActive (true);
			BikeLock3.SetActive (false);
			Buy4.SetActive (true);
			}
			else
			{
				Bike3Price.SetActive (false);
				Buy3.SetActive (false);
				Bike3Price.SetActive (false);
				BikeLock4.SetActive (false);
				BikeLock3.SetActive (false);
				Buy4.SetActive (false);
			}		
		}
		else if(bikeNumber == 4)
		{
			if(bike5Lock == 0)
			{
				Bike4Price.SetActive (false);
				Bike5Price.SetActive (true);
			Buy4.SetActive (false);
			BikeLock5.SetActive (true);
			BikeLock4.SetActive (false);
			Buy5.SetActive (true);
			}
			else
			{
				Bike4Price.SetActive (false);
				Buy4.SetActive (false);
				Bike4Price.SetActive (false);
				BikeLock5.SetActive (false);
				BikeLock4.SetActive (false);
				Buy5.SetActive (false);
			}

		}
		else if(bikeNumber == 5)
		{
			if(bike6Lock == 0)
			{
				Bike5Price.SetActive (false);
				Bike6Price.SetActive (true);
			Buy5.SetActive (false);
			BikeLock6.SetActive (true);
			BikeLock5.SetActive (false);
			Buy6.SetActive (true);
			}
			else
			{
				Bike5Price.SetActive (false);
				Buy5.SetActive (false);
				Bike5Price.SetActive (false);
				BikeLock6.SetActive (false);
				BikeLock5.SetActive (false);
				Buy6.SetActive (false);
			}

		}
		else if (bikeNumber == 6)
		{
			if(bike7Lock == 0)
			{
				Bike6Price.SetActive (false);
				Bike7Price.SetActive (true);
			Buy6.SetActive (false);
			BikeLock7.SetActive (true);
			BikeLock6.SetActive (false);
			Buy7.SetActive (true);
			}
			else
			{
				Bike6Price.SetActive (false);
				Buy6.SetActive (false);
				Bike6Price.SetActive (false);
				BikeLock7.SetActive (false);
				BikeLock6.SetActive (false);
				Buy7.SetActive (false);
			}

		}
		else if (bikeNumber ==7)
		{
			if(bike8Lock == 0)
			{
				Bike7Price.SetActive (false);
				Bike8Price.SetActive (true);
			Buy7.SetActive (false);
			BikeLock8.SetActive (true);
			BikeLock7.SetActive (false);
			Buy8.SetActive (true);
			}
			else
			{
				Bike7Price.SetActive (false);
				Buy7.SetActive (false);
				Bike7Price.SetActive (false);
				BikeLock8.SetActive (false);
				BikeLock7.SetActive (false);
				Buy8.SetActive (false);

			}
		}
	}
	public void PreviousBike()
	{
		AudioManager.instance.PlayButtonSound ();
			Debug.Log ("bike Number    "+bikeNumber);
			ForwardArrow.SetActive (true);
			// As in NextBike, bikeIndex ends equal to the new bikeNumber. For example, from 3,
			// bikeIndex is given 3, bikeNumber becomes 2, and then bikeIndex becomes 2.
			Constant.bikeIndex=bikeNumber--;
		Constant.bikeIndex--;
			print ("bike No    "+bikeNumber);
			// Shows the model and panel at the new index and hides those one to the right, where
			// the arrow came from.
			if (bikeNumber > -1) {
				bikesSpecifications [bikeNumber].SetActive (true);
				bikesSpecifications [bikeNumber+1].SetActive (false);
				bikes [bikeNumber].SetActive (true);
				bikes [bikeNumber+1].SetActive (false);
			
				// Index 0 is the first bike, so the backward arrow is hidden and only NextBike can
				// move on.
				if (bikeNumber == 0) {
					bikesSpecifications [bikeNumber].SetActive (true);
				BackwardArrow.SetActive (false);
					bikes [bikeNumber].SetActive (true);
				Bike2Price.SetActive (false);// for first bike
				Bike3Price.SetActive (false);
			}
		}
			bikesSpecifications [bikeNumber].SetActive (true);
			bikes [bikeNumber].SetActive (true);
			// The first bike has no purchase objects, so the whole Bike2 and Bike3 set is hidden
			// when arriving from index 1.
			if (bikeNumber == 0) {
				BikeLock2.SetActive (false);// for first bike
				BikeLock3.SetActive (false);
				Buy3.SetActive (false);
			Buy2.SetActive (false);
				Bike3Price.SetActive (false);
				Bike2Price.SetActive (false);
			}		if (bikeNumber == 1)
				{
				// These branches mirror NextBike but hide the set of the bike at n+1 rather than
				// n-1, since moving back leaves that bike. Index 7 has no branch because
				// decrementing leaves at most 6. Example: arriving at index 4 with bike5Lock 0
				// shows Bike5Price, BikeLock5 and Buy5 and hides Bike6Price, BikeLock6 and Buy6.
				if(bike2Lock == 0)
					{
						Bike3Price.SetActive (false);
						Bike2Price.SetActive (true);
					BikeLock2.SetActive (true);
					Buy2.SetActive (true);
					BikeLock3.SetActive (false);
					Buy3.SetActive (false);
					}
					else
					{
						Bike2Price.SetActive (false);
						BikeLock2.SetActive (false);
						BikeLock3.SetActive (false);
						Buy2.SetActive (false);
						Buy3.SetActive (false);
					Bike3Price.SetActive (false);
					}
				
		}
		else if (bikeNumber == 2)
		{
			if(bike3Lock == 0)
			{
					Bike4Price.SetActive (false);
				Bike3Price.SetActive (true);
					Buy4.SetActive (false);
				BikeLock3.SetActive (true);
					BikeLock4.SetActive (false);
				Buy3.SetActive (true);
			}
			else
			{
					Buy3.SetActive (false);
					Bike4Price.SetActive (false);
				Bike3Price.SetActive (false);
				BikeLock4.SetActive (false);
				BikeLock3.SetActive (false);
				Buy4.SetActive (false);
			}
		}
		else if(bikeNumber == 3)
		{
			if(bike4Lock == 0)
			{
					Bike5Price.SetActive (false);
				Bike4Price.SetActive (true);
					Buy5.SetActive (false);
				BikeLock4.SetActive (true);
					BikeLock5.SetActive (false);
				Buy4.SetActive (true);
			}
			else
			{
					Buy4.SetActive (false);
					Bike5Price.SetActive (false);
				Bike4Price.SetActive (false);
				BikeLock5.SetActive (false);
				BikeLock4.SetActive (false);
				Buy5.SetActive (false);
			}		
		}
		else if(bikeNumber == 4)
		{
			if(bike5Lock == 0)
			{
					Bike6Price.SetActive (false);
				Bike5Price.SetActive (true);
					Buy6.SetActive (false);
				BikeLock5.SetActive (true);
					BikeLock6.SetActive (false);
				Buy5.SetActive (true);
			}
			else
			{
					Buy5.SetActive (false);
					Bike6Price.SetActive (false);
				Bike5Price.SetActive (false);
				BikeLock6.SetActive (false);
				BikeLock5.SetActive (false);
				Buy6.SetActive (false);
			}

		}
		else if(bikeNumber == 5)
		{
			if(bike6Lock == 0)
			{
					Bike7Price.SetActive (false);
				Bike6Price.SetActive (true);
					Buy7.SetActive (false);
				BikeLock6.SetActive (true);
					BikeLock7.SetActive (false);
				Buy6.SetActive (true);
			}
			else
			{
					Buy6.SetActive (false);
					Bike7Price.SetActive (false);
				Bike6Price.SetActive (false);
				BikeLock7.SetActive (false);
				BikeLock6.SetActive (false);
				Buy7.SetActive (false);
			}

		}
		else if (bikeNumber == 6)
		{
			if(bike7Lock == 0)
			{
					Bike8Price.SetActive (false);
				Bike7Price.SetActive (true);
					Buy8.SetActive (false);
				BikeLock7.SetActive (true);
					BikeLock8.SetActive (false);
				Buy7.SetActive (true);
			}
			else
			{
					Buy7.SetActive (false);
					Bike8Price.SetActive (false);
				Bike7Price.SetActive (false);
				BikeLock8.SetActive (false);
				BikeLock7.SetActive (false);
				Buy8.SetActive (false);
			}
		}
	}

}
