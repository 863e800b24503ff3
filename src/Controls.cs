/*
 * Ignores input for 40 physics steps after the scene loads, then quits on Escape and loads
 * next_room on any key.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
    public string next_room;
    int timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 40;
    }

    void FixedUpdate()
    {
        if (timer > 0)
        {
            timer--;
        }
        else
        {
            if (Input.GetKey("escape"))
            {
                Application.Quit();
            }

            if (Input.anyKey)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(next_room);
            }
        }
    }
}
