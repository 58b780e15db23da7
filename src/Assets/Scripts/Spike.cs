/*
 * Spins the object by 0.5 degrees per physics step.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{
    private void FixedUpdate()
    {
        transform.Rotate(new Vector3(0, 0, 0.5f));
    }
}
