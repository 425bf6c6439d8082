/*
 * Update reads the A, D and W keys into flags and turns the player. FixedUpdate moves the player
 * and applies the jump. The collision callbacks track grounding, carry the player on moving
 * platforms, restart the level after spikes or a fall, and unlock the next level at the end flag.
 * PlayerPrefs keeps the highest unlocked number under LevelSelector and the current scene under
 * LevelNow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour {
    int thrust = 300;
    float speed = 0.12f;
    Rigidbody2D rb;
    bool grounded;
    /// <summary>
    /// The last direction key seen, 'A' or 'D'. It starts as '!', so the first press of either key
    /// marks a turn.
    /// </summary>
    char lastPressed = '!';

    bool isDPressed;
    bool isAPressed;
    bool isWPressed;

    /// <summary>
    /// This is set when the direction changes. Update checks it before reading keys, so the turn
    /// happens one frame after the press.
    /// </summary>
    bool rotatePending;
    public float minDeadY=-8;

    Animator playerAnimator;

    int MaxUnlockedLevel;
    string strMaxUn,LevelNow;
    bool isGrounded;
    // Use this for initialization
    void Start () {
        // With nothing saved, level 1 is unlocked and Level1 is the current scene.
        MaxUnlockedLevel = PlayerPrefs.GetInt("LevelSelector", 1);
        LevelNow = PlayerPrefs.GetString("LevelNow", "Level1");
        strMaxUn = "Level" + MaxUnlockedLevel;
        print(strMaxUn);
        rb = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponentInChildren<Animator>();
        playerAnimator.SetInteger("MoveState", 0);
        
    }
// Update is called once per frame
    void Update () {
        if (!grounded)
            playerAnimator.SetInteger("MoveState", 2);

        if (lastPressed == 'A' && rotatePending)
        {
            transform.rotation = Quaternion.Euler(Vector3.down * 180);
            rotatePending = false;
        }
        if (lastPressed == 'D' && rotatePending)
        {
            transform.rotation = Quaternion.Euler(Vector3.zero);
            rotatePending = false;
        }
        if (Input.GetKey(KeyCode.D))
        {
            isDPressed = true;
            if (lastPressed != 'D')
            {
                rotatePending = true;
                lastPressed = 'D';
            }
        }
        else
            isDPressed = false;

        if (Input.GetKey(KeyCode.A))
        {
            isAPressed = true;
            if (lastPressed != 'A')
            {
                rotatePending = true;
                lastPressed = 'A';
            }
        }
        else
            isAPressed = false;

        // The jump is latched here and used by FixedUpdate, since GetKeyDown is only reliable when
        // read in Update.
        if (Input.GetKeyDown(KeyCode.W))
            if (grounded)
                isWPressed = true;

        if (transform.position.y < minDeadY)
        {
            SceneManager.LoadScene(LevelNow);
        }
	}
    private void FixedUpdate()
    {
        // Position is set directly at 0.12 units per physics step. With both keys held, the moves
        // cancel out while MoveState stays 1.
        if (isDPressed)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, 0);
            playerAnimator.SetInteger("MoveState", 1);
        }

        if (isAPressed)
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, 0);
            playerAnimator.SetInteger("MoveState", 1);
        }
        if (!isAPressed && !isDPressed)
        {
            playerAnimator.SetInteger("MoveState", 0);
        }
        if (isWPressed)
        {
            // The force is 300 along the player's up. Clearing grounded stops Update from latching
            // another jump until a collision sets it again.
            rb.AddForce(transform.up * thrust);
            grounded = false;
            isWPressed = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "MovingPlatform")
        {
            grounded = true;
            // While parented, the player moves with the platform; OnCollisionExit2D undoes the
            // parenting.
            if (collision.gameObject.tag == "MovingPlatform")
                gameObject.transform.SetParent(collision.gameObject.transform);
        }
        else if(collision.gameObject.tag== "Spikes")
        {
            SceneManager.LoadScene(LevelNow);
        }
        else if(collision.gameObject.tag== "EndFlag")
        {
            // Unlocks the next level only when finishing the furthest unlocked one.
            if(int.Parse(PlayerPrefs.GetString("LevelNow", "Level1").Substring(5))>=PlayerPrefs.GetInt("LevelSelector", 1))
            {
                // For example, finishing Level3 with LevelSelector 3 saves 4, while replaying
                // Level2 leaves it at 3.
                MaxUnlockedLevel++;
            }
            print(MaxUnlockedLevel);
            // Stores the unlocked level number.
            PlayerPrefs.SetInt("LevelSelector", MaxUnlockedLevel);
            SceneManager.LoadScene("Menu");
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "MovingPlatform")
            transform.parent = null;

        // This runs for any tag, so leaving any collider clears grounded.
        grounded = false;
    }

    /// <summary>
    /// Keeps the player grounded while it touches something, as after leaving one of two grounds.
    /// </summary>
    void OnCollisionStay2D(Collision2D other)
    {
        grounded = true;
    }
}
