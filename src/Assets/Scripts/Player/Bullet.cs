/*
 * Fires the player's bullet toward the mouse at speed 10 and lets it bounce up to five times.
 * After its first collision ends, the bullet is retagged "trueBullet", which Player treats as
 * damaging. Enemies take damage from both tags.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    GameObject player;

    private int speed = 10;

    private int bulHP = 5;

    void Start()
    {
        player = GameObject.FindWithTag("Player");

        // The z component is zeroed before normalizing so that camera depth does not skew the aim.
        // For example, a mouse offset of (3, 4, z) becomes (0.6, 0.8, 0), giving a velocity of (6,
        // 8).
        Vector3 direction = Vector3.Scale(Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position, new Vector3(1, 1, 0)).normalized;

        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = speed * direction;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject)
        {
            bulHP--;
        }
    }

    /// <summary>
    /// bulHP is at most 4 once any collision has happened, so the retag takes effect when the first
    /// contact ends.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (bulHP<=4)
        {
            tag = "trueBullet";
        }
    }

    private void Update()
    {
        if (bulHP <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
