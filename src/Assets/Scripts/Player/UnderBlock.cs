/*
 * Tracks whether the player's head sensor touches a "Ground" or "MoveStage" collider. Player uses
 * the result to stop bullets from spawning. The trigger callbacks set flags that UnBlock merges
 * into a latched result and then clears.
 */
using UnityEngine;

public class UnderBlock : MonoBehaviour
{
    bool unBlock;
    bool unBlockStay;
    bool unBlockEnter;
    bool unBlockExit;


    /// <summary>
    /// Enter or stay gives true, and exit alone gives false. With no events since the last call,
    /// the previous value is returned.
    /// </summary>
    public bool UnBlock()
    {
        if (unBlockEnter || unBlockStay)
        {
            unBlock = true;
        }
        else if (unBlockExit)
        {
            unBlock = false;
        }
        // The flags are reset so that the next call sees only new trigger events.
        unBlockStay = false;
        unBlockEnter = false;
        unBlockExit = false;

        return unBlock;
    }

    //オブジェクトの中で触れている間
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            unBlockStay = true;
        }
    }
    //オブジェクトに触れた時
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            unBlockEnter = true;
        }
    }
    //オブジェクトからはなれた時
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag == "MoveStage")
        {
            unBlockExit = true;
        }
    }
}
