/*
 * Keeps the host object alive when new scenes are loaded.
 */
using UnityEngine;

namespace ad
{
    public class DDOL : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(this);
        }
    }
}
