/*
 * Acts as a one-time switch: a player bullet entering its trigger removes the switch 0.2 seconds
 * later and latches set. YokoMoveField polls yokoButton to start its horizontal platform.
 */
using UnityEngine;

public class YokoButton : MonoBehaviour
{
    private bool set;

    private bool Button;

    public bool yokoButton()
    {
        if (set)
        {
            Button = true;
        }
        else
        {
            Button = false;
        }
        return Button;
    }

    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Bullet" ||
            collision.tag == "trueBullet")
        {
            // Every hit schedules another yokoSet, which runs 0.2 seconds later.
            Invoke("yokoSet", 0.2f);
        }
    }

    private void yokoSet()
    {
        // Unity defers Destroy until the end of the frame, so set still becomes true afterwards.
        Destroy(this.gameObject);
        set = true;
    }
}
