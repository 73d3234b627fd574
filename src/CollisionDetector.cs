using UnityEngine;
using UnityEngine.UI;

public class CollisionDetector : MonoBehaviour
{
    public Text Collisiontext;
    
    // Use this for initialization
	void Start ()
    {
   
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// Re-arms collision damage. It is invoked 1.5 s after a hit, so repeated triggers in that
    /// window do no damage.
    /// </summary>
    public void RearmCollision()
    {
        Constant.col = true;
    }
    public void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (Constant.col)
            {
                AudioManager.instance.PlayCollisionSound();
                Constant.col = false;
                if(Constant.time1)
                {
                    // Each hit removes 0.17 of a 1.0 health bar. Starting from 1.0, the sixth hit
                    // leaves about -0.02, which is below the 0.01 fail threshold.
                    Constant.health -= .17f;
                    FindObjectOfType<GamePlayUIController>().healthh.fillAmount = Constant.health;
                }
                Invoke("RearmCollision", 1.5f);
            }
            // While health is depleted, a trigger schedules the fail call unless one is pending.
            if (Constant.health <= .01f && !IsInvoking("wait"))
            {

                Invoke("wait", .5f);
            }
        }
    }
    public void OnTriggerExit()
    {

    }
    public void wait()
    {
        FindObjectOfType<GameController>().LeveFailFunc();
        Constant.time = false;
    }
    void Exp()
    {
        
    }
}
