/*
 * Plays an intro of timed camera shots before revealing the gameplay controls. Start hides the HUD
 * objects and activates the first camera, then a chain of Invoke calls switches to the second
 * camera after 4.2 seconds and the third after 3 more. After a further 2.9 seconds it hides the
 * cameras and reveals the HUD for the current control mode, with a one-second flicker overlay.
 * close skips the rest of the chain by cancelling pending invokes and reveals the same HUD without
 * the flicker.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraAnimationManager : MonoBehaviour {
	public Text Sec1;
	public Text Sec2;
	public Text Sec3;
	public GameObject Flicker;
	public GameObject[] text;
	public GameObject[] _animationCameras;
	public GameObject a,b,c,d,e,f,g,h,i,j,k,l,m;
	public GameObject Mode,Close;
	public GameObject Steer;
	public GameObject health;
	public GameObject AccelBrake;
	int counter=0;
	// Use this for initialization
	public void Start () {
		Close.SetActive (true);

		text [0].SetActive (true);
		a.SetActive (false);
		b.SetActive (false);
		c.SetActive (false);
		d.SetActive (false);
		e.SetActive (false);
		f.SetActive (false);
		g.SetActive (false);
		h.SetActive (false);
		i.SetActive (false);
		j.SetActive (false);
		k.SetActive (false);
		l.SetActive (false);
		m.SetActive (false);
		Mode.SetActive (false);
		Steer.SetActive (false);
		AccelBrake.SetActive (false);
		// counter goes 0→1 in Change_cameras and 1→2 in Change_to_last_camera. So _animationCameras
		// and text each need at least 3 entries.
		_animationCameras [counter].SetActive (true);
		Invoke ("Change_cameras", 4.2f);
	}

	void Change_cameras()
	{
		text [0].SetActive (false);
		text [1].SetActive (true);
		// Post-increment deactivates the shot at the current index, and the next line activates
		// the one after it.
		_animationCameras [counter++].SetActive (false);

		_animationCameras [counter].SetActive (true);
		Invoke ("Change_to_last_camera", 3f);
	}

	public void Change_to_last_camera()
	{
		text [1].SetActive (false);
		text [2].SetActive (true);

		_animationCameras [counter++].SetActive (false);

		_animationCameras [counter].SetActive (true);
		Invoke ("wait", 2.9f);
	}

	public void wait()
	{
		Sec3.text = string.Empty;
		_animationCameras [counter].SetActive (false);
		a.SetActive (true);
		b.SetActive (true);
		// Constant.ControlModeDecider picks which controls are shown: 0 shows d and e, 1 shows
		// Steer, and 2 shows AccelBrake with b hidden. Any other value adds nothing beyond the
		// shared objects.
		if (Constant.ControlModeDecider == 0)
		{
			//font pad
			d.SetActive (true);
			e.SetActive (true);
		}
		if (Constant.ControlModeDecider == 1) {
			//steer
			Steer.SetActive (true);
		}
		if (Constant.ControlModeDecider == 2) {
			// single button
			AccelBrake.SetActive (true);
			b.SetActive (false);
	
		}
		// f is hidden only when the selected bike index is 2.
		if (Constant.bikeIndex == 2) {
			f.SetActive (false);
		}
		else {
			f.SetActive (true);
		}
		g.SetActive (true);
		h.SetActive (true);
		i.SetActive (true);
		j.SetActive (true);
		k.SetActive (true);
		l.SetActive (true);
		m.SetActive (true);
		Mode.SetActive (true);
		Close.SetActive (false);
		Flicker.SetActive (true);
		// health is shown only when Constant.time1 is set, which is the same flag
		// CollisionDetector checks before draining health.
		if(Constant.time1)
		{
			health.SetActive (true);
		}
		Invoke ("flicker", 1f);
	}

	public void flicker()
	{
		Flicker.SetActive (false);
	}

	public void close()
	{
		// Cancels the pending chain step so it cannot reveal or hide objects after the skip; only
		// the first three cameras are turned off.
		CancelInvoke ();
		for(int w=0;w<3;w++)
		{
			_animationCameras[w].SetActive(false);
		}
		Sec3.text = string.Empty;
		Sec2.text = string.Empty;
		Sec1.text = string.Empty;
		Close.SetActive (false);
		a.SetActive (true);
		b.SetActive (true);
		if (Constant.ControlModeDecider == 0)
		{
			//font pad
			d.SetActive (true);
			e.SetActive (true);
		}
		if (Constant.ControlModeDecider == 1) {
			//steer
			Steer.SetActive (true);
		}
		if (Constant.ControlModeDecider == 2) {
			// single button
			AccelBrake.SetActive (true);
			b.SetActive (false);
		}
		if (Constant.bikeIndex == 2) {
			f.SetActive (false);
		}
		else {
			f.SetActive (true);
		}
		g.SetActive (true);
		h.SetActive (true);
		i.SetActive (true);
		j.SetActive (true);
		k.SetActive (true);
		l.SetActive (true);
		m.SetActive (true);
		Mode.SetActive (true);
		if (Constant.time1) {
			health.SetActive (true);
		}
	}
	}
