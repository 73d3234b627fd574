using UnityEngine;

/// <summary>
/// Plays the field-of-view clips on the Animation component on this object. The clip names must
/// match the clip names exactly.
/// </summary>
public class CameraController : MonoBehaviour {

    public Animation anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void cameraAnimation()
    {
        anim.Play("FiledOfView");
    }
    public void cameraReverseAnimation()
    {
        anim.Play("FiledOfView 1");
    }
}
