/*
 * Spawns an enemy bullet whenever the linked Enemy reports a shot, polling it once per frame. The
 * bullet appears one unit along this object's forward vector and takes this object's rotation.
 */
using UnityEngine;

public class EnemyBulManager : MonoBehaviour
{
    private bool shot;
    public Enemy enemy;

    public GameObject enemyBullet;

    private void Update()
    {
        shot = enemy.Shot();
        if (shot)
        {
            Instantiate(enemyBullet, this.transform.position + this.transform.forward, this.transform.rotation);
        }
    }
}
