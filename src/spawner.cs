/*
 * Creates a copy of the spawn prefab two units below this object, first after
 * time_delayed_to_start seconds and then every time_between_spawns seconds.
 */
using UnityEngine;

public class spawner : MonoBehaviour
{
    public GameObject spawn;
    public float time_delayed_to_start = 0f;
    public float time_between_spawns = 2f;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Spawn", time_delayed_to_start, time_between_spawns);
    }

    void Spawn()
    {
        GameObject temp = Instantiate(spawn);
        temp.transform.position = transform.position + new Vector3(0, -2f, 0);
    }


}
