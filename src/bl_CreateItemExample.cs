/*
 * Mouse-driven example for the minimap: Fire1 places a minimap item where a ray from the main
 * camera under the cursor hits a collider, and H plays the minimap hit effect.
 */
using UnityEngine;

public class bl_CreateItemExample : MonoBehaviour
{
	bl_MMExampleManager exampler;
	bl_MiniMap MiniMap;
	
	void Start()
	{
		exampler = GetComponent<bl_MMExampleManager>();
		// The minimap is fetched once; if it is null here, Update does nothing for this
		// component's lifetime.
		MiniMap = exampler.GetActiveMiniMap;
	}

	void Update()
	{
		if (MiniMap == null)
			return;

		if (Input.GetButtonDown("Fire1"))
		{
			CreateItem();
		}

		if(Input.GetKeyDown(KeyCode.H))
		{
			MiniMap.DoHitEffect();
		}
	}

	/// <summary>
	/// Use this method for create item info instance
	/// </summary>
	void CreateItem()
	{
		Ray R = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Clicks over empty space hit nothing and create no item.
		if (Physics.Raycast(R, out RaycastHit tHit))
		{
			bl_MMItemInfo I = new bl_MMItemInfo(tHit.point);       
			MiniMap.CreateNewItem(I);
		}
	}
}
