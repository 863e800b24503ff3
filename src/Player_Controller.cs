/*
 * Moves the player and runs the round. a/d or the left and right arrows translate it, w, space or
 * up add jump force while grounded and not stunned, and s or down push it down while airborne. A
 * 60-second countdown ends in a win unless a Node calls Game_Over first. CheckGround sets
 * grounding from outside and the Stun coroutine sets stun; either ending disables this component,
 * which stops FixedUpdate and lets CheckGround change scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Player_Controller : MonoBehaviour
{
    private Rigidbody rigid_body;
    public Text time_text;
    public Text win_text;
    public Text lost_text;
    public Text click_text;
    // Declares a Vector3 type called new_position.
    private Vector3 new_position;
    // Declares an Integer type called speed.
    public int speed;
    public int jump_force;
    private bool is_grounded;
    private bool stun = false;
    /// <summary>
    /// Seconds left in the round; Timer subtracts frame time and SetTimeText declares the win at
    /// zero or below.
    /// </summary>
    private float goal_time = 60.0f;
    private float last_y;
    public int fallingSpeed;
    /// <summary>
    /// Counted down but never read.
    /// </summary>
    private int freshly_spawned;


    // Start is called before the first frame update
    void Start()
    {
        new_position = new Vector3(0.0f, 0.0f, 0.0f);
        rigid_body = GetComponent<Rigidbody>();

        freshly_spawned = 60;
        last_y = gameObject.transform.position.y;

        time_text.text = "Time: 60";
        win_text.text = "";
        lost_text.text = "";
        click_text.text = "";
    }

    void FixedUpdate()
    {
        new_position = Vector3.zero;

        // A falling y while airborne adds jump_force divided by fallingSpeed downward each step,
        // so descents speed up; for example, jump_force 300 and fallingSpeed 3 give 100.
        if (last_y > gameObject.transform.position.y && is_grounded == false)
        {
            rigid_body.AddForce(Vector3.down * jump_force / fallingSpeed);
        }

        if (Input.GetKey("a"))
        {
            new_position += Vector3.left * speed * Time.deltaTime;
        }
        if (Input.GetKey("d"))
        {
            new_position += Vector3.right * speed * Time.deltaTime;
        }
        // w, space and up each add the full jump_force, so two held together double it, and it is
        // added again on every step that is_grounded stays true.
        if (Input.GetKey("w") && is_grounded == true && stun == false)
        {
            rigid_body.AddForce(Vector3.up * jump_force);
        }
        if (Input.GetKey("s") && is_grounded == false && stun == false)
        {
            rigid_body.AddForce(Vector3.down * jump_force / fallingSpeed);
        }

        if (Input.GetKey("space") && is_grounded == true && stun == false)
        {
            rigid_body.AddForce(Vector3.up * jump_force);
        }

        if (Input.GetKey("up") && is_grounded == true && stun == false)
        {
            rigid_body.AddForce(Vector3.up * jump_force);
        }

        if (Input.GetKey("left"))
        {
            new_position += Vector3.left * speed * Time.deltaTime;
        }
        if (Input.GetKey("right"))
        {
            new_position += Vector3.right * speed * Time.deltaTime;
        }
        if (Input.GetKey("down") && is_grounded == false && stun == false)
        {
            rigid_body.AddForce(Vector3.down * jump_force / fallingSpeed);
        }

        // Stun cancels horizontal movement after all keys are read; jump and drop are already
        // blocked by their own checks.
        if(stun)
        {
            new_position = Vector3.zero;
        }

        // Moves the player
        transform.Translate(new_position);
        last_y = gameObject.transform.position.y;

        Timer();

        if(freshly_spawned > 0)
        {
            freshly_spawned--;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Node")
        {
            if (other.gameObject.GetComponent<Node>().IsReady() == true)
            {
                // A ready Node gets its bad state cleared and its decay_timer reset to 7, the same
                // value the Node field starts with.
                other.gameObject.GetComponent<Node>().isBad = false;
                other.gameObject.GetComponent<Node>().decay_timer = 7.0f;
            }
        }
    }

    public IEnumerator Stun(float time)
    {
        stun = true;
        yield return new WaitForSeconds(time);
        stun = false;

    }

    void Timer()
    {
        goal_time = goal_time - Time.deltaTime;
        SetTimeText();
    }

    void SetTimeText()
    {
        time_text.text = "Time: " + goal_time.ToString();
        if(goal_time <= 0)
        {
            win_text.text = "You Win";
            click_text.text = "Click any button to continue";
            // Disabling the component stops FixedUpdate, which freezes the countdown and input;
            // CheckGround reads this flag before it lets a key change scene.
            enabled = false;
        }
    }

    public void Game_Over()
    {
        // Ignored once goal_time has reached zero, so a loss cannot be reported after the win.
        if(goal_time > 0)
        {
            lost_text.text = "Game Over";
            click_text.text = "Click any button to continue";
            enabled = false;
        }
    }

    public bool IsGrounded()
    {
        return is_grounded;
    }

    public void SetIsGrounded(bool new_value)
    {
        is_grounded = new_value;
    }

    public bool IsStun()
    {
        return stun;
    }
}
