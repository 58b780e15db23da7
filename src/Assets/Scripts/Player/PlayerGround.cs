/*
 * Tracks whether the player's foot sensor touches a "Ground" or "MoveStage" collider. The trigger
 * callbacks set enter, stay and exit flags. OnGround merges them into a latched result and clears
 * them, so each call reflects only the events since the previous call.
 */
using UnityEngine;

public class PlayerGround : MonoBehaviour
{

    bool onGround;
    bool onGroundStay;
    bool onGroundEnter;
    bool onGroundExit;


    /// <summary>
    /// An enter or stay event wins over an exit, so touching a second surface while leaving another
    /// still counts as grounded. With no events, the previous result is kept.
    /// </summary>
    public bool OnGround()
    {
        if (onGroundEnter || onGroundStay)
        {
            onGround = true;
        }
        else if (onGroundExit)
        {
            onGround = false;
        }
        // Clearing here makes this method consume the events. Calling it twice in one step would
        // lose them for the second caller.
        onGroundStay = false;
        onGroundEnter = false;
        onGroundExit = false;

        return onGround;
    }

    //オブジェクトの中で触れている間
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            onGroundStay = true;
        }
    }
    //オブジェクトに触れた時
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            onGroundEnter = true;
        }
    }
    //オブジェクトからはなれた時
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            onGroundExit = true;
        }
    }
}
