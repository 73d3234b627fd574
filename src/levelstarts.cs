using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds a Star array for the Inspector; both callbacks are empty.
/// </summary>
public class levelstarts : MonoBehaviour
{
    public GameObject[] Star;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
