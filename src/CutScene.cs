using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Types the story on the cut scene, then after storyTime seconds (or when skipped) marks the cut
/// scene as seen and loads the main menu.
/// </summary>
public class CutScene : MonoBehaviour
{
    public UITextTypeWriter typeWriter;
    public string story;
    public float storyTime = 12f;

    void Start()
    {
        typeWriter.StartTyping(story);
        Invoke("EndCutScene", storyTime);
    }

    /// <summary>
    /// Ends the cut scene; the story timer and a skip button both call this.
    /// </summary>
    public void EndCutScene()
    {
        CancelInvoke();
        PlayerPrefs.SetInt("CutScene", 1);
        SceneManager.LoadScene("MainMenu");
    }
}
