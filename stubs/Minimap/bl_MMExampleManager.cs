// Stand-in for the bl MiniMap package: the example manager that hands out the active minimap.
using UnityEngine;

public class bl_MMExampleManager : MonoBehaviour
{
    public bl_MiniMap miniMap;

    public bl_MiniMap GetActiveMiniMap => miniMap;
}
