/*
 * Picks a message from the static score when the object starts and shows it.
 */
using TMPro;
using UnityEngine;

public class ScoreMessage : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    int score;

    string Message;

    void Start()
    {
        score = Score.getscore();

        // There are four tiers: 3500 and above, 2500 to 3499, 1500 to 2499, and below 1500. A
        // score of 3100 gets the second message.
        if (score >= 3500)
        {
            Message = "天才";
        }
        else if (score >= 2500 && score < 3500)
        {
            Message = "すごい！";
        }
        else if (score >= 1500 && score < 2500)
        {
            Message = "ちょっとすごい";
        }
        else if (score < 1500)
        {
            Message = "Goal!";
        }

        scoreText.text = Message;
    }
}
