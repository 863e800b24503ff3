using UnityEngine;

/// <summary>
/// Stuns the player for 2 seconds on the first touch, then disables its own capsule so it works
/// only once.
/// </summary>
public class Stun : MonoBehaviour
{
    bool deactive_stunner = false;
    float stun_time = 2.0f;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && deactive_stunner == false)
        {
            Player_Controller player = other.gameObject.GetComponent<Player_Controller>();

            // Touches during an existing stun are ignored without using up this stunner.
            if (player.IsStun() == false)
            {
                deactive_stunner = true;
                // The coroutine runs on the player, so the stun still clears if this object is
                // destroyed first.
                player.StartCoroutine(player.Stun(stun_time));
                GetComponent<CapsuleCollider>().enabled = false;
            }
        }
    }
}
