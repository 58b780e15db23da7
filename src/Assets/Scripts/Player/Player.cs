/*
 * Controls the player character. It handles left and right movement in physics steps, and jumping,
 * shooting and death in Update. Two sensor objects report ground contact and a block above the
 * head; the head result stops bullets from spawning. Each left click starts a one-second lock that
 * skips all of Update. At zero hit points it freezes the body, zeroes the score multiplier and
 * loads the GameOver scene after 1.5 seconds. Score reads bulCount, playerHP and noScore.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{

    private Animator anim;
    private Rigidbody2D rb;

    public float jForce = 220f;
    /// <summary>
    /// Seconds since the current jump started. It is used to clear the jumping flag after 0.6
    /// seconds.
    /// </summary>
    public float time;
    [NonSerialized] bool onGround;
    [NonSerialized] bool unBlock;

    private bool jumping;
    /// <summary>
    /// True when the player faces right. It picks the side where bullets spawn.
    /// </summary>
    private bool bulPos = true;
    private bool keyIsBlock = false;
    /// <summary>
    /// Length of the lock after each left click, one second measured by the system clock rather
    /// than game time.
    /// </summary>
    private TimeSpan blockTime = new TimeSpan(0, 0, 1);
    private DateTime pressedKeyTime;
    private TimeSpan elapsedTime;

    public PlayerGround ground;
    public UnderBlock unblock;
    public GameObject bullet;
    public int playerHP = 3;

    [NonSerialized] public int bulCount;
    /// <summary>
    /// Score multiplier. It is 1 normally and set to 0 on death, which zeroes the total in Score.
    /// </summary>
    public int noScore = 1;

    public float speed;

    private bool gameOver;

    /// <summary>
    /// Player bullets hurt only after their first bounce, once they are tagged "trueBullet". Enemy
    /// bullets and touching an enemy body also cost one hit point.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "trueBullet"||
            collision.gameObject.tag == "EnemyBullet"||
            collision.gameObject.tag == "Enemy")
        {
            playerHP--;
        }
    }

    void Start()
    {
        // Overrides any value set in the Inspector, so each run starts with 3 hit points and no
        // bullets counted.
        playerHP = 3;
        bulCount = 0;
        //こんぽねんとをしゅとく
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();

        transform.position=new Vector2(-8.2f,-3.5f);
    }

    void FixedUpdate()
    {
        // The sensors clear their flags on every read, so they are polled once per physics step
        // here. Update reuses the stored results.
        if (!gameOver)
        {
            //Player関連
            //地面に触れているか否か
            onGround = ground.OnGround();

            //顔が地面についているかどうか
            unBlock = unblock.UnBlock();

            //左右移動力
            float moveX = 0f;
            //左右移動、それにともなうアニメーションと主人公の画像の向き
            if (Input.GetKey("right") || Input.GetKey("d"))
            {
                // Mirroring the scale flips the sprite. bulPos records the facing for bullet
                // spawning.
                transform.localScale = new Vector3(1f, 1f, 1f);
                anim.SetBool("run", true);
                moveX = speed;
                bulPos = true;
            }
            else if (Input.GetKey("left") || Input.GetKey("a"))
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
                anim.SetBool("run", true);
                moveX = -speed;
                bulPos = false;
            }
            else
            {
                anim.SetBool("run", false);
                moveX = 0f;
            }

            //移動実行
            rb.velocity = new Vector2(moveX, rb.velocity.y);
        }
    }

    private void Update()
    {
        // While the lock is active, the whole method returns early, so the jump, shot and hit
        // point checks all wait. For example, a click at t skips everything until t+1s.
        if (keyIsBlock)
        {
            elapsedTime = DateTime.Now - pressedKeyTime;
            if (elapsedTime > blockTime)
            {
                keyIsBlock = false;
            }
            else { return; }
        }

        if (!gameOver)
        {
            //上ジャンプ
            if (onGround)
            {
                anim.SetBool("JumpUp", false);
                // A jump needs ground contact and no jump in progress. Jumping stays true for 0.6
                // seconds, so at most one jump force is applied in that time even if the ground
                // sensor still reports contact.
                if ((Input.GetKeyDown("space") || Input.GetMouseButtonDown(1)) && !jumping)
                {
                    jumping = true;
                    rb.AddForce(Vector3.up * jForce);
                }
            }
            else
            {
                anim.SetBool("JumpUp", true);
            }

            if (jumping) { time += Time.deltaTime; }

            if (time > 0.6f)
            {
                jumping = false;
                time = 0f;
            }


            //攻撃
            if (Input.GetMouseButtonDown(0))
            {
                // The lock starts on every left click, even when a block above the head stops the
                // bullet from spawning.
                keyIsBlock = true;
                pressedKeyTime = DateTime.Now;
                //弾生成時に頭の上にブロックがなく
                if (!unBlock)
                {
                    //自分の向きによって、弾の生成位置や生成回転を変化させる
                    if (bulPos)
                    {
                        // Bullets spawn 0.4 units toward the facing side and 1 unit up. Each one
                        // adds to bulCount, which costs 100 points in Score.
                        Instantiate(bullet, transform.position + new Vector3(0.4f, 1f, 0), transform.rotation);
                        bulCount++;
                    }
                    else if (!bulPos)
                    {
                        Instantiate(bullet, transform.position + new Vector3(-0.4f, 1f, 0), transform.rotation);
                        bulCount++;
                    }
                }
            }
        }

        if (playerHP <= 0)
        {
            // The gameOver flag stops movement and input handling. The static body stops physics
            // from moving the player.
            gameOver = true;
            rb.bodyType = RigidbodyType2D.Static;
            anim.SetBool("gameover", true);
            noScore = 0;
            Invoke("GameOver", 1.5f);
        }

        else if (playerHP > 0)
        {
            anim.SetBool("gameover", false);
        }
    }

    private void GameOver()
    {
        SceneManager.LoadScene("GameOver");
    }


}
