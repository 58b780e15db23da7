/*
 * Moves a platform vertically once its linked UpButton has been set, checking the button every
 * physics step. The sign of the vertical scale sets the direction. Touching a "FieldManager"
 * trigger flips that sign, so the platform reverses and its sprite mirrors. Until the button is
 * set, the velocity is left as physics leaves it.
 */
using UnityEngine;

public class MoveField : MonoBehaviour
{
    private Rigidbody2D rb;
    public UpButton up;

    public int moveSpeed = 5;

    private bool Up;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        Up = up.upButton();
        if (Up)
        {
            // Speed is scale.y times moveSpeed. A scale of -1 and a speed of 5 give a velocity of
            // -5, which moves the platform downward.
            rb.velocity = new Vector2(rb.velocity.x, transform.localScale.y * moveSpeed);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "FieldManager")
        {
            Vector2 sc = gameObject.transform.localScale;
            sc.y *= -1f;
            gameObject.transform.localScale = sc;
        }
    }
}
