/*
 * Moves a platform horizontally once its linked YokoButton has been set, checking the button every
 * physics step. The sign of the horizontal scale sets the direction. A "FieldManager" trigger
 * flips that sign, but only after movement has started, so the platform never mirrors while idle.
 */
using UnityEngine;

public class YokoMoveField : MonoBehaviour
{
    private Rigidbody2D rb;
    public YokoButton yoko;

    public int moveSpeed = 5;

    private bool Yoko;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        Yoko = yoko.yokoButton();
        if (Yoko)
        {
            // Speed is scale.x times moveSpeed. For example, a scale of -1 and a speed of 5 give
            // -5, moving left. The vertical velocity is kept.
            rb.velocity = new Vector2(transform.localScale.x * moveSpeed, rb.velocity.y);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Yoko&&collision.tag == "FieldManager")
        {
            Vector2 sc = gameObject.transform.localScale;
            sc.x *= -1f;
            gameObject.transform.localScale = sc;
        }
    }
}
