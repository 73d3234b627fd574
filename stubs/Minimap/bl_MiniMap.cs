// Stand-in for the bl MiniMap package: keeps the map items and hit effects it is asked for and prints them.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public List<bl_MMItemInfo> items = new List<bl_MMItemInfo>();

    public int hitEffects;

    public void CreateNewItem(bl_MMItemInfo info)
    {
        items.Add(info);
        Vector3 p = info.position;
        Debug.Log(string.Format(CultureInfo.InvariantCulture, "MiniMap: item created at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z));
    }

    public void DoHitEffect()
    {
        hitEffects++;
        Debug.Log("MiniMap: hit effect " + hitEffects);
    }
}

public class bl_MMItemInfo
{
    public Vector3 position;

    public bl_MMItemInfo(Vector3 position) => this.position = position;
}
