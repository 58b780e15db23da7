/*
 * Quits the application while the Escape key is held.
 */
using UnityEngine;

public class GameEnd : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
