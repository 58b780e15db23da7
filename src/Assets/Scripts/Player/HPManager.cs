/*
 * Shows the player's hit points as "HP:n" each frame. The value is clamped at zero, because
 * playerHP can fall below zero after several hits.
 */
using TMPro;
using UnityEngine;

public class HPManager : MonoBehaviour
{
    public Player player;
    public TextMeshProUGUI HPtext;
    public int HPremain;
    private void Update()
    {
        HPremain = player.playerHP;
        if (HPremain < 0) 
        {
            HPremain = 0;
            HPtext.text = "HP:" + HPremain;
        }

        HPtext.text = "HP:" + HPremain;
    }
}
