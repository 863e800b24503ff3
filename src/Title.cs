/*
 * Runs the title screen: the three buttons load next_room, load the Controls scene or quit. After
 * a 5-step delay, Escape quits and any keyboard key also loads next_room.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class Title : MonoBehaviour
{
    public string next_room;
    public Button quitButton;
    public Button playButton;
    public Button controlsButton;
    int timer;

    // Start is called before the first frame update
    void Start()
    {
        // Keys are ignored for the first five physics steps after the scene loads.
        timer = 5;

        quitButton.onClick.AddListener(QuitOnClick);
        playButton.onClick.AddListener(PlayOnClick);
        controlsButton.onClick.AddListener(ControlsOnClick);
    }

    void FixedUpdate()
    {
        if(timer > 0)
        {
            timer--;
        }
        else
        {
            if (Input.GetKey("escape"))
            {
                Application.Quit();
            }

            // Mouse buttons also set Input.anyKey; skipping them here means a click acts only
            // through the button listeners.
            if (Input.GetMouseButton(0) == false && Input.GetMouseButton(1) == false && Input.GetMouseButton(2) == false)
            {
                if (Input.anyKey)
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(next_room);
                }
            }
        }
    }

    void QuitOnClick()
    {
        Application.Quit();
    }

    void PlayOnClick()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(next_room);
    }

    void ControlsOnClick()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Controls");
    }
}
