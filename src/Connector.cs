/*
 * Mirrors a watched Node on this object each physics step. Without a custom image it tints the
 * material black for a bad node and white otherwise; with one it swaps between the isOff and isOn
 * sprites and tints red once the node's decay_timer drops below -15.
 */
using UnityEngine;

public class Connector : MonoBehaviour
{
    Renderer rend;
    SpriteRenderer spriteR;
    public Node nodeWatched;
    public Sprite isOn;
    public Sprite isOff;
    public bool customImage;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        spriteR = gameObject.GetComponent<SpriteRenderer>();
        if(customImage)
        {

        }
    }

    void FixedUpdate()
    {
        if (customImage == false)
        {
            if (nodeWatched != null)
            {
                if (nodeWatched.isBad == true)
                {
                    rend.material.SetColor("_Color", Color.black);
                }
                else
                {
                    rend.material.SetColor("_Color", Color.white);
                }
            }
        }
        else
        {
            if (nodeWatched != null)
            {
                if (nodeWatched.isBad == true)
                {
                    spriteR.sprite = isOff;
                }
                else
                {
                    spriteR.sprite = isOn;
                }

                // Node calls Game_Over at decay_timer -20 and the timer falls by frame time, so
                // -15 shows red for the last five seconds before failure.
                if (nodeWatched.decay_timer < -15)
                {
                    rend.material.SetColor("_Color", Color.red);
                }
                else
                {
                    rend.material.SetColor("_Color", Color.white);
                }
            }
        }
    }

}
