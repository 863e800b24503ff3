/*
 * Moves its object along its local down axis at speed units per second and destroys it after 300
 * physics steps.
 */
using UnityEngine;

public class Enemy_movement_right : MonoBehaviour
{
    private Vector3 position;
    public int speed;
    private float decay = 300f;

    // Start is called before the first frame update
    void Start()
    {
    }

    void FixedUpdate()
    {
        position = Vector3.down * speed * Time.deltaTime;
        transform.Translate(position);
        decay--;
        if (decay <= 0)
        {
            Destroy(gameObject);
        }
    }

}
