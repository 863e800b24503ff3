using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void TheClockWinsAtSixtySecondsAndGameOverLosesBefore()
    {
        // The start time is read before the load, because Engine's step counter carries over from
        // earlier tests.
        float start = Time.time;
        Game.Open("Level");
        Player_Controller player = Game.Get<Player_Controller>("Player");
        Game.Survive();
        // 60 s is 3000 steps; the tolerance of 0.05 s allows two and a half steps, well inside
        // Survive's cap of 3100.
        Assert.Equal(60, Time.time - start, 0.05f);
        Assert.Equal("You Win", player.win_text.text);
        Assert.Equal("Click any button to continue", player.click_text.text);
        Assert.False(player.enabled);
        // After a win, Game_Over leaves the lost text empty.
        player.Game_Over();
        Assert.Equal("", player.lost_text.text);

        Game.Open("Level");
        player = Game.Get<Player_Controller>("Player");
        player.Game_Over();
        Assert.Equal("Game Over", player.lost_text.text);
        Assert.Equal("Click any button to continue", player.click_text.text);
        Assert.False(player.enabled);
    }

    [Fact]
    public void KeysWalkThePlayerUnlessStunned()
    {
        Game.Open("Level");
        GameObject player = Scenes.Find("Player");
        // 5 × 0.02 = 0.1 units per step.
        float step = player.GetComponent<Player_Controller>().speed * Time.deltaTime;
        float Walk(params string[] keys)
        {
            float x = player.transform.position.x;
            Game.Steps(1, keys);
            return player.transform.position.x - x;
        }
        Assert.Equal(step, Walk("d"), 0.001f);
        Assert.Equal(step, Walk("right"), 0.001f);
        Assert.Equal(-step, Walk("a"), 0.001f);
        Assert.Equal(-step, Walk("left"), 0.001f);
        // The letter key and the arrow key add up, giving 0.2 units in one step.
        Assert.Equal(2 * step, Walk("d", "right"), 0.001f);
        Scenes.Touch(Scenes.Find("Stun Pad"), player, "OnTriggerEnter");
        Assert.Equal(0, Walk("d"));
    }

    [Fact]
    public void JumpingAndDroppingFollowTheGroundSensor()
    {
        Game.Open("Level");
        GameObject player = Scenes.Find("Player");
        Player_Controller controller = player.GetComponent<Player_Controller>();
        GameObject sensor = Scenes.Find("Ground Sensor");
        // A single AddForce of 300 on the stub's mass-1 body adds 300 × 0.02 = 6 to the velocity;
        // fall is -6 / 3 = -2.
        float jump = controller.jump_force * Time.fixedDeltaTime;
        float fall = -jump / controller.fallingSpeed;
        float Push(params string[] keys)
        {
            float velocity = player.GetComponent<Rigidbody>().velocity.y;
            Game.Steps(1, keys);
            return player.GetComponent<Rigidbody>().velocity.y - velocity;
        }
        // Touching Node 1 rather than the platform leaves the player ungrounded, so the jump keys
        // add nothing.
        Scenes.Touch(sensor, Scenes.Find("Node 1"));
        Assert.False(controller.IsGrounded());
        Assert.Equal(0, Push("w", "space", "up"));
        Assert.Equal(fall, Push("s"), 0.001f);
        Assert.Equal(fall, Push("down"), 0.001f);
        player.transform.position += Vector3.down;
        // With no key held and the player a unit lower, the push is still fall.
        Assert.Equal(fall, Push(), 0.001f);

        Scenes.Touch(sensor, Scenes.Find("Platform"));
        Assert.True(controller.IsGrounded());
        Assert.Equal(jump, Push("w"), 0.001f);
        Assert.Equal(jump, Push("space"), 0.001f);
        Assert.Equal(jump, Push("up"), 0.001f);
        // On the ground, the drop keys give no push.
        Assert.Equal(0, Push("s", "down"));
        Scenes.Touch(Scenes.Find("Stun Pad"), player, "OnTriggerEnter");
        Assert.Equal(0, Push("w", "space", "up"));
        // Leaving any object, even one that is not a platform, clears grounded.
        Scenes.Touch(sensor, Scenes.Find("Node 1"), "OnTriggerExit");
        Assert.False(controller.IsGrounded());
    }

    [Fact]
    public void AKeyLeavesTheEndedRoundForNextScreenOnlyAfterAWin()
    {
        // 31 counts the step on which the new scene loads, one step after the step that asked for
        // it. Only a win with next_screen set goes to that scene; otherwise the title loads.
        Assert.Equal("Next after 31", End(true, "Next"));
        Assert.Equal("Title after 31", End(false, "Next"));
        Assert.Equal("Title after 31", End(true, null));
        Game.Open("Level");
        // Escape held during a ground sensor contact quits within the contact call itself, with no
        // step run.
        Assert.True(Game.Quits(() =>
        {
            Input.Hold("escape");
            Scenes.Touch(Scenes.Find("Ground Sensor"), Scenes.Find("Node 1"));
        }));
    }

    // Ends the round, then holds a key on the platform until a scene loads.
    static string End(bool win, string next_screen)
    {
        Game.Open("Level");
        // Set before the round ends, as the inspector would set it.
        Game.Get<CheckGround>("Ground Sensor").next_screen = next_screen;
        if (win)
        {
            Game.Survive();
        }
        else
        {
            Game.Get<Player_Controller>("Player").Game_Over();
            Game.Steps(1);
        }
        int steps = 0;
        // The cap of 100 stops the loop if no scene ever loads.
        while (Game.Scene == "Level" && steps < 100)
        {
            Scenes.Touch(Scenes.Find("Ground Sensor"), Scenes.Find("Platform"));
            Game.Steps(1, "space");
            steps++;
        }
        return Game.Scene + " after " + steps;
    }

    [Fact]
    public void AStunnerStunsOnceForTwoSecondsEvenWhenDestroyed()
    {
        Game.Open("Level");
        GameObject player = Scenes.Find("Player");
        Player_Controller controller = player.GetComponent<Player_Controller>();
        GameObject pad = Scenes.Find("Stun Pad");
        // A copy of the Enemy prefab carries a Stun and a CapsuleCollider from Stunner.
        GameObject enemy = Object.Instantiate(Game.Get<spawner>("Spawner").spawn);
        void Touch(GameObject stunner) => Scenes.Touch(stunner, player, "OnTriggerEnter");

        Touch(pad);
        Assert.True(controller.IsStun());
        // The pad's collider turns off once it stuns; the enemy, touched while the player is
        // already stunned, keeps its collider.
        Assert.False(pad.GetComponent<CapsuleCollider>().enabled);
        Touch(enemy);
        Assert.True(enemy.GetComponent<CapsuleCollider>().enabled);
        // The stun lasts 2 s, or 100 steps: it is still on after 98 steps and over after 101.
        Game.Steps(98);
        Assert.True(controller.IsStun());
        Game.Steps(3);
        Assert.False(controller.IsStun());
        Touch(pad);
        // The pad stuns only once.
        Assert.False(controller.IsStun());

        Touch(enemy);
        Game.Steps(50);
        // Destroy ends the enemy's own coroutines and invokes, yet the stun still ends by 103
        // steps.
        Object.Destroy(enemy);
        Game.Steps(53);
        Assert.DoesNotContain(enemy, Engine.objects);
        Assert.False(controller.IsStun());
    }

    [Fact]
    public void ThePictureWalksThroughItsFramesAndTurnsRedWhenStunned()
    {
        Game.Open("Level");
        Game.Steps(4);
        Renderer picture = Game.Get<Renderer>("Picture");
        string Frames(int count, params string[] keys)
        {
            List<string> frames = new List<string>();
            for (int i = 0; i < count; i++)
            {
                Game.Steps(1, keys);
                // Resources.Load names the texture after its path, so the name tells which frame
                // is shown.
                frames.Add(picture.material.mainTexture.name.Replace("player_facing_", ""));
            }
            return string.Join(" ", frames);
        }
        // Each frame shows for two steps, cycling right_a, right_2_a, right_3_a and back to
        // right_a.
        Assert.Equal("right_a right_a right_2_a right_2_a right_3_a right_3_a right_a right_a", Frames(8, "d"));
        // Turning left keeps the cycle's place, starting at left_2_a.
        Assert.Equal("left_2_a left_2_a left_3_a left_3_a", Frames(4, "a"));
        // With no key held, the frame stays as it is.
        Assert.Equal("left_3_a left_3_a", Frames(2));
        Assert.Equal(Color.white, Game.Colour(picture));
        Scenes.Touch(Scenes.Find("Stun Pad"), Scenes.Find("Player"), "OnTriggerEnter");
        Game.Steps(1);
        Assert.Equal(Color.red, Game.Colour(picture));
    }
}
