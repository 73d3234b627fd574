/*
 * Defines booster kinds and a component that tags a store entry with its booster type and its
 * price in coins.
 */
using UnityEngine;
using UnityEngine.UI;

public enum StoreItemType
{
    Health_Booster = 0,
    Speed_Booster,
    EnemyDamage_Booster,
    Shield,
    Freez_Timer
}

public class Store_Item : MonoBehaviour {


    public StoreItemType _type;

    public int price;


	// Use this for initialization
	void Start () {
	
	}

}
