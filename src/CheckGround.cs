/*
 * Sits on a trigger parented to the player, marks the parent Player_Controller grounded while
 * overlapping a Platform-tagged collider, and, once that controller is disabled at round end,
 * waits 30 physics steps before any key changes scene. Escape and the scene keys are read only
 * inside the trigger callback, so they act only while something overlaps it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckGround : MonoBehaviour
{
    public Player_Controller player;
    string title_screen;
    public string next_screen;
    bool ScreenAdvance;
    int AdvanceTimer;

    // Start is called before the first frame update
    void Start()
    {
        player = transform.parent.GetComponent<Player_Controller>();
        title_screen = "Title";
        // Counted down in FixedUpdate only after the player is disabled, so key presses are
        // ignored for 30 steps after a win or loss.
        AdvanceTimer = 30;
    }

    void FixedUpdate()
    {
        if(player.enabled == false)
        {
            if (AdvanceTimer > 0)
            {
                AdvanceTimer--;
            }
            else
            {
                ScreenAdvance = true;
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Platform")
        {
            player.SetIsGrounded(true);
        }

        if(Input.GetKey("escape"))
        {
            Application.Quit();
        }

        if(Input.anyKey && player.enabled == false && ScreenAdvance == true)
        {
            if (next_screen != null)
            {
                // A non-empty win text is set only by the win path in SetTimeText, so only a win
                // goes to next_screen; a loss falls through to the title scene.
                if (player.win_text.text != "")
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(next_screen);
                    return;
                }
            }

            UnityEngine.SceneManagement.SceneManager.LoadScene(title_screen);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        player.SetIsGrounded(false);
    }
}
