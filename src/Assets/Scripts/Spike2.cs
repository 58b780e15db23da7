/*
 * Spins by 0.5 degrees per physics step, in the opposite direction to Spike.
 */
using UnityEngine;

public class Spike2 : MonoBehaviour
{
    private void FixedUpdate()
    {
        transform.Rotate(new Vector3(0, 0, -0.5f));
    }
}
