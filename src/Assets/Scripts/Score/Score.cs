/*
 * Recomputes the run's score every frame from the player's state and the kill counts of three
 * linked enemies. The score is stored in a static field, so result scenes loaded later can read it
 * through getscore.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    int enemyDes;
    public Player player;
    public Enemy enemy1;
    public Enemy enemy2;
    public Enemy enemy3;

    public static int score;
    
    public static int getscore()
    {
        return score;
    }

    private void Update()
    {
        enemyDes = enemy1.eneDes + enemy2.eneDes + enemy3.eneDes;

        // For example, 4 shots, 2 hit points and 3 kills give -400 + 2000 + 1500 = 3100. A noScore
        // of 0 after death makes the total 0.
        score = ((player.bulCount * -100) + (player.playerHP * 1000) + (enemyDes * 500))
            *player.noScore;
    }
}
