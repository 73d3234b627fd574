using UnityEngine;

/// <summary>
/// Handles star components
/// </summary>
public class StarHandler : MonoBehaviour
{
    /// <summary>
    /// Both callbacks are empty, so this component does nothing at runtime.
    /// </summary>
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
