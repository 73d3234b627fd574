using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// check the situation if user park the bike correctly
/// </summary>
public class ParkIt : MonoBehaviour
{
    public GameController gameController;
    public Text CountDown;
    public GameObject countdownScreen;    
    public GameObject greenLine;   
    public GameObject YellowLine;
    public float timeLeft;
    public bool a = true;
    void Start()
    {
        timeLeft = 4;
        gameController = FindObjectOfType<GameController>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// The first physics step spent inside the trigger with the Player starts the repeating
    /// countDown; it runs until OnTriggerExit's CancelInvoke.
    /// </summary>
    public void OnTriggerStay(Collider Col)
    {
        Constant.touch = true;
        if (Col.gameObject.tag == "Player")
        {
            Constant.time = false;
            if (Constant.touch && !IsInvoking("countDown"))
            {               
                // The method is looked up by name, so renaming countDown stops the countdown with
                // no compile error.
                InvokeRepeating("countDown", 0.15f, 1f);
            }
        }
    }
    public void countDown()
    {    
        // Each call, once a second, subtracts one second from the starting 4.
        timeLeft -= 1f;
        CountDown.text = ((int)timeLeft).ToString();
        countdownScreen.SetActive(true);
        greenLine.SetActive(true);
        YellowLine.SetActive(false);
        // Setting `a` false stops success firing again on later calls.
        if (timeLeft <= 1f && a== true)
        {
            countdownScreen.SetActive(false);
            if (Constant.levelControllerVar <= 12)
            {
                a = false;
                gameController.LevelSuccessFunc();
                Debug.Log("in < 4  >");
            }
            else
            {
                a = false;
                if(Constant.levelControllerVar == 4 && Constant.Level5tasks == 3)
                {                    
                    gameController.LevelSuccessFunc1();
                }
            }
        }
    }
    public void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag != "Player")
        {
            return;
        }
        Constant.time = true;         
        // Leaving resets the timer to 4 and cancels every repeating invoke on this component.
        timeLeft = 4;
        YellowLine.SetActive(true);
        greenLine.SetActive(false);
        countdownScreen.SetActive(false);
        Constant.touch = false;           
        CancelInvoke();
        countdownScreen.SetActive(false);
    }
    public void wait()
    {

    }
}
