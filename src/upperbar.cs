/*
 * Shows the coin balance and runs the bike purchase flow. The balance is stored in PlayerPrefs
 * under "CoinsController", created at 3000 if missing, and mirrored into Constant.coins. Update
 * re-reads it every frame, so the label follows any change to the key. buyButtonClicked opens the
 * confirm popup or the error panel by comparing coins with BikeSelectionUI's price for
 * BikeSelectionUI.bikeNumber. yes re-checks, deducts and refreshes through Start, then unlocks the
 * matching bike. no closes both panels.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class upperbar : MonoBehaviour
{
    public Text coins;

    public GameObject buyPopup;

    public GameObject Error;
    public GameObject Bike2;
    public GameObject Buy2;
    public GameObject Price2;
    public GameObject Bike3;
    public GameObject Buy3;
    public GameObject Price3;
    public GameObject Bike4;
    public GameObject Bike5;
    public GameObject Bike6;
    public GameObject Bike7;
    public GameObject Bike8;
    public GameObject Buy4;
    public GameObject Buy5;
    public GameObject Buy6;
    public GameObject Buy7;
    public GameObject Buy8;
    public GameObject Price4;
    public GameObject Price5;
    public GameObject Price6;
    public GameObject Price7;
    public GameObject Price8;
    public GameObject MenuBikes;
    // Start is called before the first frame update
    void Start()
    {
        // Seeds the balance only when the key does not exist. A saved value of 0 is kept, not
        // refilled.
        if (!PlayerPrefs.HasKey("CoinsController"))
        {
            PlayerPrefs.SetInt("CoinsController", 3000);
        }
        Constant.coins = PlayerPrefs.GetInt("CoinsController");

        coins.text = Constant.coins.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Reading PlayerPrefs every frame keeps Constant.coins and the label in step with writes
        // from other scripts, at the cost of one lookup per frame.
        Constant.coins = PlayerPrefs.GetInt("CoinsController");
        coins.text = Constant.coins.ToString();
    }
    public void buyButtonClicked()
    {
        // The price array is indexed by the static bikeNumber, so that index must lie inside the
        // array. FindObjectOfType uses the first BikeSelectionUI it finds in the scene.
        if (Constant.coins >= FindObjectOfType<BikeSelectionUI>().price[BikeSelectionUI.bikeNumber])
        {
            buyPopup.SetActive(true);
        }
        else
        {
            Error.SetActive(true);
        }
    }
    public void no()
    {
        Error.SetActive(false);
        buyPopup.SetActive(false);

    }

    public void yes()
    {
        Debug.LogError(BikeSelectionUI.bikeNumber);
        // Checked again because the balance may have changed while the popup was open.
        if (Constant.coins >= FindObjectOfType<BikeSelectionUI>().price[BikeSelectionUI.bikeNumber])
        {
            // The deduction is based on the stored value, not on Constant.coins. Calling Start
            // next copies the new balance into Constant.coins and the label at once; the key now
            // exists, so the 3000 seed is skipped.
            PlayerPrefs.SetInt("CoinsController", PlayerPrefs.GetInt("CoinsController") - FindObjectOfType<BikeSelectionUI>().price[BikeSelectionUI.bikeNumber]);
            Start();
            // Bike index N unlocks the objects and key numbered N+1. For example, bikeNumber 3
            // hides Buy4, Price4 and Bike4 and saves "Bike4" as 1. Only indexes 1 to 7 have a
            // branch; for other indexes the coins are deducted and nothing is unlocked.
            if (BikeSelectionUI.bikeNumber == 1)
            {
                Buy2.SetActive(false);
                Price2.SetActive(false);
                Bike2.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike2", 1);
                // Reset on BikeSelectionUI is called after the unlock key is saved, so it sees the
                // purchased state.
                FindObjectOfType<BikeSelectionUI>().Reset();


            }
            if (BikeSelectionUI.bikeNumber == 2)
            {
                Buy3.SetActive(false);
                Price3.SetActive(false);
                Bike3.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike3", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }
            if (BikeSelectionUI.bikeNumber == 3)
            {
                Buy4.SetActive(false);
                Price4.SetActive(false);
                Bike4.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike4", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }
            if (BikeSelectionUI.bikeNumber == 4)
            {
                Buy5.SetActive(false);
                Price5.SetActive(false);
                Bike5.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike5", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }
            if (BikeSelectionUI.bikeNumber == 5)
            {
                Buy6.SetActive(false);
                Price6.SetActive(false);
                Bike6.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike6", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }
            if (BikeSelectionUI.bikeNumber == 6)
            {
                Buy7.SetActive(false);
                Price7.SetActive(false);
                Bike7.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike7", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }
            if (BikeSelectionUI.bikeNumber == 7)
            {
                Buy8.SetActive(false);
                Price8.SetActive(false);
                Bike8.SetActive(false);
                buyPopup.SetActive(false);
                PlayerPrefs.SetInt("Bike8", 1);
                FindObjectOfType<BikeSelectionUI>().Reset();

            }



        }
    }
}
