/*
 * Loads the "Goal" scene when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SceneManager.LoadScene("Goal");
        }
    }
}
