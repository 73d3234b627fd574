using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the splash, then three seconds later loads either the cutscene or the main menu.
/// </summary>
public class splashs : MonoBehaviour
{
    public GameObject splash;
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds wait by its name, so renaming wait silently drops the scene change.
        Invoke("wait", 3f);
        splash.SetActive(true);
    }
    public void wait()
    {
        // A missing or zero CutScene value loads cutScene; any non-zero value loads MainMenu. The
        // cut scene sets it to 1 when it ends.
        if (!PlayerPrefs.HasKey("CutScene"))
        {
            PlayerPrefs.SetInt("CutScene", 0);
        }
        if (PlayerPrefs.GetInt("CutScene") == 0)
        {
            SceneManager.LoadScene("cutScene");
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
