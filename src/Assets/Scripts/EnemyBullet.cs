/*
 * Moves an enemy bullet at a fixed speed and removes it on its third collision of any kind. Its
 * starting velocity mixes this bullet's horizontal scale with the vertical scale of the object
 * tagged "Enemy".
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    private int speed = 3;

    private int enemyBulHP = 3;

    private GameObject enemy;

    private void Start()
    {
        enemy = GameObject.FindWithTag("Enemy");
        // Each axis is speed 3 times a scale factor. For example, an own x scale of 1 and an enemy
        // y scale of -1 give a velocity of (3, -3).
        GetComponent<Rigidbody2D>().velocity = new Vector2(speed * transform.localScale.x, speed * enemy.transform.localScale.y);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject)
        {
            // Any collision counts, so the bullet is removed in Update after its third hit on
            // anything.
            enemyBulHP--;
        }
    }

    private void Update()
    {
        if (enemyBulHP <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
