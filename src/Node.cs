/*
 * A node that decays unless the player stands in it. decay_timer falls by frame time each physics
 * step; at zero the node turns bad, below zero its orange darkens, and at -20 it calls Game_Over
 * and starts to fall. A node with nodeWatched set stays not-ready while the watched node is bad,
 * and the player only refreshes ready nodes.
 */
using UnityEngine;

public class Node : MonoBehaviour
{
    private Rigidbody rigid_body;
    Player_Controller player;
    public Node nodeWatched;
    public bool isBad;
    public float decay_timer = 7.0f;
    private bool is_ready;
    Color orange = new Color(1f, 0.647f, 0f);

    // Start is called before the first frame update
    void Start()
    {
        is_ready = true;
        if (nodeWatched != null)
        {
            is_ready = false;
        }
    }

    void FixedUpdate()
    {
        Renderer rend = GetComponent<Renderer>();
        rigid_body = GetComponent<Rigidbody>();

        if (is_ready == false)
        {
            rend.material.SetColor("_Color", Color.red);
            // Held at zero while waiting, so Timer marks this node bad straight away and it
            // resumes decaying from zero once the watched node recovers.
            decay_timer = 0f;

            if (nodeWatched.isBad == false)
            {
                is_ready = true;
            }
        }

        if (isBad == true && is_ready == true)
        {
            rend.material.SetColor("_Color", orange);

            if (decay_timer < 0)
            {
                // Darkens each channel by a tenth of the overshoot: at -5, x is -0.5, so orange
                // (1, 0.647, 0) becomes (0.5, 0.147, -0.5).
                float x = decay_timer * 0.1f;
                rend.material.SetColor("_Color", new Color(orange.r + x, orange.g + x, orange.b + x));
            }

            if(decay_timer <= -20)
            {
                player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
                player.Game_Over();
                decay_timer = 0;
                rigid_body.useGravity = true;
            }
        }

        if (isBad == false)
        {
            rend.material.SetColor("_Color", Color.cyan);
        }

        Timer();
    }

    void Timer()
    {
        decay_timer = decay_timer - Time.deltaTime;

        if (decay_timer <= 0)
        {
            isBad = true;
        }
    }

    public bool IsReady()
    {
        return is_ready;
    }

    public void SetIsReady(bool new_value)
    {
        is_ready = new_value;
    }
}
