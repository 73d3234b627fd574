/*
 * Damages the player when a collider tagged Player enters this trigger, at most once per
 * two-second cooldown shared through Constant.ZombieAttackTime. Each hit updates the health bar
 * fill and shows a damage overlay until the player leaves. When health reaches 0.01 or below, a
 * level-fail call follows 0.2 seconds later.
 */
using UnityEngine;

public class zombiesAnimationController : MonoBehaviour
{
    public bool Attack;         
    public GameObject DamageImage;
    public float Damage = 0.09f;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (Constant.ZombieAttackTime)
            {
                // Health feeds the bar's fillAmount directly; for example, 0.5 minus 0.09 shows
                // 0.41.
                Constant.health -= Damage;
                FindObjectOfType<GamePlayUIController>().healthh.fillAmount = Constant.health;
                DamageImage.SetActive(true);
                Constant.ZombieAttackTime = false;
                Invoke("RearmAttack", 2);
            }
            // Checked on every Player entry, even during the cooldown, so entering again after
            // death schedules wait1 again.
            if (Constant.health <= 0.01f)
            { 
                Invoke("wait1", 0.2f);
            }
        }
    }

    public void OnTriggerExit()
    {
        DamageImage.SetActive(false);
    }

    public void RearmAttack()
    {
        Constant.ZombieAttackTime = true;
    }

    public void wait1()
    {
        DamageImage.SetActive(false);
        FindObjectOfType<GameController>().LeveFailFunc();
        Constant.time = false;
    }
}
