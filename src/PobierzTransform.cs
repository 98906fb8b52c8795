/*
 * Returns its own transform, used to reach each arm's target point in the child hierarchy.
 */
using UnityEngine;

public class PobierzTransform : MonoBehaviour {
    public Transform GetTransform() {
        return transform;
    }
}
