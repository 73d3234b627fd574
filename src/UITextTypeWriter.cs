/*
 * Reveals a string in this object's Text one character at a time, with speed seconds between
 * characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{
    public float speed;
    private Text txt;
    public string story;

    private void Awake()
    {
        txt = GetComponent<Text>();

    }
    public void StartTyping(string storyToType)
    {
        // Stopping by name before restarting keeps two typing runs from appending to the same text
        // at once.
        StopCoroutine("PlayText");
        story = storyToType;
        StartCoroutine("PlayText");
    }

    public IEnumerator PlayText()
    {
        txt.text = string.Empty;
        // Example: with speed 0.05, a 20-character story takes about one second to appear.
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(speed);
        }
    }
}
