/*
 * Acts as a one-time switch: a player bullet entering its trigger removes the switch 0.2 seconds
 * later and latches set. MoveField polls upButton to start its platform.
 */
using UnityEngine;

public class UpButton : MonoBehaviour
{
    private bool set;

    private bool Button;

    public bool upButton()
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
            // Every hit schedules another upSet. The delay leaves the switch in place briefly
            // before it disappears.
            Invoke("upSet", 0.2f);
        }
    }

    private void upSet()
    {
        // Unity defers Destroy until the end of the frame, so the flag below is still assigned.
        Destroy(this.gameObject);
        set = true;
    }
}
