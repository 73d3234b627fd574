/*
 * Stores a bonus id with the Button on this object and the Text on its first child, both looked up
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusButton : MonoBehaviour
{
    [HideInInspector]
    public int _bonusId;

    [HideInInspector]
    public Button _bonusButton;

    [HideInInspector]
    public Text _bonusText;

    void Awake()
    {
        _bonusButton = GetComponent<Button>();
        // The label Text must sit on child index 0.
        _bonusText = transform.GetChild(0).GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {

    }
}
