/*
 * Generic base that gives component T one instance reached through Instance. The getter lazily
 * finds a scene object of type T or creates a fresh GameObject carrying T. Awake keeps the first
 * instance alive across scene loads and destroys any later copy's whole GameObject, so state set
 * in the first scene persists.
 */
using UnityEngine;
 
namespace _CustomUtilities
{
    public class PersistentSingleton<T> : MonoBehaviour where T : Component
    {        
        //Attributes
        protected static T _instance;

        /// <summary>
        /// Access singleton instance through this property
        /// </summary>       
        public static T Instance
        {
            get
            {
                // Lookup happens only while no instance is recorded, so later reads are a plain
                // field return.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        var singleton = new GameObject();
                        _instance = singleton.AddComponent <T>();                     
                    }
                }

                return _instance;
            }
        }

        protected virtual void Awake()
        {
            // Also true when Instance created this component, since AddComponent runs Awake during
            // that call.
            if (_instance == null || _instance == this)
            {
                _instance = this as T;
                DontDestroyOnLoad(transform.gameObject);
            }
            else if (this != _instance)
            {
                Destroy(gameObject);
            }
        }        
    }
}
