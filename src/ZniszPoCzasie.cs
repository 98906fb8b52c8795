/*
 * Destroys its own game object five seconds after it awakens.
 */
using UnityEngine;

public class ZniszPoCzasie : MonoBehaviour {
    void Awake()
    {
        Destroy(this.gameObject, 5f);
    }
}
