/*
 * Drives a stationary enemy that spins while alive and can be destroyed. It counts the seconds
 * between shots and reports a shot to its bullet spawner through Shot. Each player bullet that
 * hits it costs one of its 3 hit points. At zero it stops colliding, freezes its body, plays the
 * destroy animation and removes itself 1.5 seconds later, adding to the kill counter that Score
 * reads.
 */
using UnityEngine;


public class Enemy : MonoBehaviour
{
    CircleCollider2D col;
    private Rigidbody2D rb;

    private Animator anim;

    private float time = 0;

    private bool shot;
    private int enemyHP = 3;
    private bool dead;

    private bool sound;

    private void Start()
    {
        col = GetComponent<CircleCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        if (!dead)
        {
            // Adds 0.3 degrees of rotation per physics step. The check on dead stops the spin once
            // the destroy animation starts.
            transform.Rotate(new Vector3(0, 0, 0.3f));
        }
    }

    /// <summary>
    /// Returns true at most once per 4 seconds of accumulated frame time. A true result resets the
    /// timer, so the caller that polls it spawns one bullet per cycle.
    /// </summary>
    public bool Shot()
    {
        if (time >= 4)
        {
            shot = true;
            time = 0;
        }
        else
        {
            shot = false;
        }
        return shot;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Both tags count, so a player bullet hurts the enemy whether or not it has bounced yet.
        if (collision.gameObject.tag == "Bullet" ||
            collision.gameObject.tag == "trueBullet")
        {
            enemyHP--;
        }
    }

    /// <summary>
    /// Kill counter read by Score. It is summed across the enemies linked there.
    /// </summary>
    public int eneDes = 0;

    private void Update()
    {
        time += Time.deltaTime;

        if (enemyHP <= 0)
        {
            // Destroying the collider stops further bullet hits. Making the body static stops it
            // reacting to physics while the animation plays.
            dead = true;
            Destroy(col);
            rb.bodyType = RigidbodyType2D.Static;
            anim.SetBool("destroy", true);
            if (!sound)
            {
                sound = true;
            }
            Invoke("bomb", 1.5f);
        }
    }

    /// <summary>
    /// Adds to eneDes only while dead is still set, then clears dead before the object is removed.
    /// </summary>
    private void bomb()
    {
        if (dead) { eneDes++; }
        dead = false;
        Destroy(this.gameObject);
    }
}
