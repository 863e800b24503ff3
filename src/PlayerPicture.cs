/*
 * Animates the player's quad by swapping textures loaded from Resources. The horizontal movement
 * since the last physics step picks the left or right set, and a counter cycling 1 to 3 picks the
 * frame within it. The material is tinted red while the parent Player_Controller reports a stun.
 * Start must run first, because it loads the textures and finds the parent controller.
 */
using UnityEngine;

public class PlayerPicture : MonoBehaviour
{
    Renderer rend;
    Texture player_facing_right;
    Texture player_facing_left;
    Texture player_facing_right_2;
    Texture player_facing_left_2;
    Texture player_facing_right_3;
    Texture player_facing_left_3;
    private int sequence;
    private bool newframe;
    public float last_x;
    public Player_Controller player;

    // Start is called before the first frame update
    void Start()
    {
        player = transform.parent.GetComponent<Player_Controller>();
        rend = GetComponent<Renderer>();
        player_facing_right = Resources.Load("player_facing_right_a") as Texture;
        player_facing_left = Resources.Load("player_facing_left_a") as Texture;
        player_facing_right_2 = Resources.Load("player_facing_right_2_a") as Texture;
        player_facing_left_2 = Resources.Load("player_facing_left_2_a") as Texture;
        player_facing_right_3 = Resources.Load("player_facing_right_3_a") as Texture;
        player_facing_left_3 = Resources.Load("player_facing_left_3_a") as Texture;

        last_x = transform.position.x;
        newframe = false;
        sequence = 1;
    }

    void FixedUpdate()
    {
        // With no horizontal movement neither branch runs, so the last texture stays on screen
        // while standing still or moving only vertically.
        if (last_x < gameObject.transform.position.x)
        {
            if (sequence == 1)
            {
                rend.material.mainTexture = player_facing_right;
            }
            if (sequence == 2)
            {
                rend.material.mainTexture = player_facing_right_2;
            }
            if (sequence == 3)
            {
                rend.material.mainTexture = player_facing_right_3;
            }
        }

        if (last_x > gameObject.transform.position.x)
        {
            if (sequence == 1)
            {
                rend.material.mainTexture = player_facing_left;
            }
            if (sequence == 2)
            {
                rend.material.mainTexture = player_facing_left_2;
            }
            if (sequence == 3)
            {
                rend.material.mainTexture = player_facing_left_3;
            }
        }

        last_x   = gameObject.transform.position.x;
        // Flipping newframe each step advances sequence on every other step, so the frames run 1,
        // 2, 2, 3, 3, 1, 1, 2 and so on, each shown for two steps after the first.
        newframe = !newframe;

        if(newframe == true)
        {
            sequence++;
            if(sequence > 3)
            {
                sequence = 1;
            }
        }

        if(player.IsStun())
        {
            rend.material.SetColor("_Color", Color.red);
        }
        else
        {
            rend.material.SetColor("_Color", Color.white);
        }
    }
}
