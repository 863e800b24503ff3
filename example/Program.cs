// The start: does the host's part that Unity does for the scripts. Scenes builds each scene's
// objects as its scene file would, and the run below steps the loop with the keys a player would
// press and the trigger contacts Unity's physics would report: the title, the controls screen, a
// round kept alive until the clock wins it, back to the title, and escape to quit.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool quit = false;
Application.quitting += () =>
{
    Console.WriteLine("Quit");
    quit = true;
};
SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadScene("Title");
Steps(10);
Scenes.Find("Controls Button").GetComponent<Button>().onClick.Invoke();
Steps(50);
Until("Title", "space");
Steps(10);
Until("Level", "space");

GameObject player = Scenes.Find("Player");
Player_Controller controller = player.GetComponent<Player_Controller>();
HashSet<GameObject> enemies = new HashSet<GameObject>();
for (int step = 1; controller.enabled; step++)
{
    // Walks right, then left, and jumps now and then.
    string walk = step % 400 < 200 ? "d" : "a";
    Input.Hold(walk, step % 100 == 0 ? "w" : walk);
    if (step % 250 == 10)
    {
        Scenes.Touch(player, Scenes.Find("Node 1"));
        Scenes.Touch(player, Scenes.Find("Node 2"));
    }
    if (step == 100)
    {
        Scenes.Touch(Scenes.Find("Stun Pad"), player, "OnTriggerEnter");
    }
    Step();
    enemies.UnionWith(Engine.objects.Where(o => o.name.EndsWith("(Clone)")));
    if (step % 500 == 0 || step == 100)
    {
        int removed = enemies.Count(o => Engine.objects.Contains(o) == false);
        Console.WriteLine($"{controller.time_text.text}; player at {player.transform.position}, stunned: {controller.IsStun()}; enemies spawned: {enemies.Count}, removed: {removed}");
        foreach (string name in new[] { "Node 1", "Node 2" })
        {
            Node node = Scenes.Find(name).GetComponent<Node>();
            Console.WriteLine($"  {name}: bad: {node.isBad}, colour: {node.GetComponent<Renderer>().material.GetColor("_Color")}");
        }
    }
}
Console.WriteLine(controller.win_text.text + controller.lost_text.text + ". " + controller.click_text.text);
Steps(40);
Until("Title", "space");
Steps(10);
Input.Hold("escape");
while (quit == false)
{
    Step();
}

// One step, with the ground sensor touching the platform while the round's scene is up.
void Step()
{
    if (SceneManager.GetActiveScene().name == "Level")
    {
        Scenes.Touch(Scenes.Find("Ground Sensor"), Scenes.Find("Platform"));
    }
    Engine.Step();
}

void Steps(int count)
{
    Input.Hold();
    for (int i = 0; i < count; i++)
    {
        Step();
    }
}

// Holds the key until the named scene has loaded.
void Until(string scene, string key)
{
    Input.Hold(key);
    while (SceneManager.GetActiveScene().name != scene)
    {
        Step();
    }
}

/// <summary>
/// What each scene holds, with the fields an inspector sets.
/// </summary>
public static class Scenes
{
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        Console.WriteLine("Scene loaded: " + scene.name);
        if (scene.name == "Title")
        {
            Title title = new GameObject("Title").AddComponent<Title>();
            title.next_room = "Level";
            title.playButton = new GameObject("Play Button").AddComponent<Button>();
            title.controlsButton = new GameObject("Controls Button").AddComponent<Button>();
            title.quitButton = new GameObject("Quit Button").AddComponent<Button>();
        }
        if (scene.name == "Controls")
        {
            new GameObject("Controls").AddComponent<Controls>().next_room = "Title";
        }
        if (scene.name == "Level")
        {
            GameObject player = new GameObject("Player");
            player.tag = "Player";
            player.transform.position = new Vector3(0, 1, 0);
            player.AddComponent<Rigidbody>();
            player.AddComponent<Collider>();
            Player_Controller controller = player.AddComponent<Player_Controller>();
            controller.speed = 5;
            controller.jump_force = 300;
            controller.fallingSpeed = 3;
            controller.time_text = new GameObject("Time Text").AddComponent<Text>();
            controller.win_text = new GameObject("Win Text").AddComponent<Text>();
            controller.lost_text = new GameObject("Lost Text").AddComponent<Text>();
            controller.click_text = new GameObject("Click Text").AddComponent<Text>();
            GameObject sensor = Child("Ground Sensor", player);
            sensor.AddComponent<CheckGround>();
            sensor.AddComponent<Collider>().isTrigger = true;
            GameObject picture = Child("Picture", player);
            picture.AddComponent<PlayerPicture>();
            picture.AddComponent<Renderer>();
            new GameObject("Platform").AddComponent<Collider>().tag = "Platform";
            Node first = NewNode("Node 1");
            NewNode("Node 2").nodeWatched = first;
            Connector plain = new GameObject("Connector").AddComponent<Connector>();
            plain.gameObject.AddComponent<Renderer>();
            plain.nodeWatched = first;
            Connector custom = new GameObject("Sprite Connector").AddComponent<Connector>();
            custom.gameObject.AddComponent<SpriteRenderer>();
            custom.customImage = true;
            custom.isOn = new Sprite { name = "On" };
            custom.isOff = new Sprite { name = "Off" };
            custom.nodeWatched = first;
            Stunner(new GameObject("Stun Pad"));
            spawner down = new GameObject("Spawner").AddComponent<spawner>();
            down.transform.position = new Vector3(-6, 8, 0);
            down.time_delayed_to_start = 1;
            down.spawn = Stunner(Engine.Prefab("Enemy"));
            down.spawn.AddComponent<enemy_movement>().speed = 2;
            Spawner_right right = new GameObject("Spawner Right").AddComponent<Spawner_right>();
            right.transform.position = new Vector3(6, 8, 0);
            right.spawn = Stunner(Engine.Prefab("Enemy Right"));
            right.spawn.AddComponent<Enemy_movement_right>().speed = 2;
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    /// <summary>
    /// Delivers the contact Unity's physics reports each step while a trigger overlaps another,
    /// or the one it reports when they meet or part.
    /// </summary>
    public static void Touch(GameObject trigger, GameObject other, string message = "OnTriggerStay")
    {
        trigger.SendMessage(message, other.GetComponent<Collider>());
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static Node NewNode(string name)
    {
        GameObject node = new GameObject(name);
        node.tag = "Node";
        node.AddComponent<Node>();
        node.AddComponent<Renderer>();
        node.AddComponent<Rigidbody>().useGravity = false;
        node.AddComponent<Collider>();
        return node.GetComponent<Node>();
    }

    static GameObject Stunner(GameObject stunner)
    {
        stunner.AddComponent<Stun>();
        stunner.AddComponent<CapsuleCollider>();
        return stunner;
    }
}
