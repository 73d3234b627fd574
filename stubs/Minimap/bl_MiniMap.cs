// Stand-in for the bl MiniMap package: prints the map items it is asked for, counts and prints the hit effects.
using System.Globalization;
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public int hitEffects;

    public void CreateNewItem(bl_MMItemInfo info)
    {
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
