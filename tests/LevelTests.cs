using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void NodesDecayLockAndAreResetByThePlayer()
    {
        Game.Open("Level");
        GameObject player = Scenes.Find("Player");
        Node first = Game.Get<Node>("Node 1");
        Assert.Equal(Color.cyan, Game.Colour(first));
        // Counting the load step, 346 steps (6.92 s) leave Node 1 good; six more (7.04 s) make it
        // bad.
        Game.Steps(345);
        Assert.False(first.isBad);
        Game.Steps(6);
        Assert.True(first.isBad);
        Game.AssertColour(1, 0.647f, 0, first);

        // A node watching a bad node starts locked, and the player cannot reset it.
        Node locked = Object.Instantiate(Scenes.Find("Node 2")).GetComponent<Node>();
        // Instantiate copies each component's public fields, and the copy's Start runs on this
        // step.
        Game.Steps(1);
        Scenes.Touch(player, locked.gameObject);
        Game.Steps(1);
        Assert.False(locked.IsReady());
        Assert.Equal(Color.red, Game.Colour(locked));
        Game.Steps(247);
        // The stub's material keeps any float, so a channel below zero, such as -0.5, is stored as
        // it is.
        Game.AssertColour(0.5f, 0.147f, -0.5f, first);

        // The reset happens inside the OnTriggerStay call itself, but the colour changes only on
        // the next step.
        Scenes.Touch(player, first.gameObject);
        Assert.False(first.isBad);
        Assert.Equal(7, first.decay_timer);
        Game.Steps(1);
        Assert.Equal(Color.cyan, Game.Colour(first));
        // With Node 1 good again, the copy that was locked can now be reset.
        Scenes.Touch(player, locked.gameObject);
        Assert.False(locked.isBad);

        // Node 2 has gone untouched since the start; at -20 it ends the game.
        Game.Steps(400);
        Assert.True(Game.Get<Rigidbody>("Node 2").useGravity);
        Assert.False(first.GetComponent<Rigidbody>().useGravity);
        Assert.Equal("Game Over", Game.Get<Player_Controller>("Player").lost_text.text);
    }

    [Fact]
    public void ConnectorsShowTheWatchedNode()
    {
        Game.Open("Level");
        Connector plain = Game.Get<Connector>("Connector");
        Connector custom = Game.Get<Connector>("Sprite Connector");
        SpriteRenderer sprite = custom.GetComponent<SpriteRenderer>();
        Assert.Equal(Color.white, Game.Colour(plain));
        Assert.Same(custom.isOn, sprite.sprite);
        // 356 steps from the load, past the point where Node 1 turned bad in the first test.
        Game.Steps(355);
        Assert.Equal(Color.black, Game.Colour(plain));
        Assert.Same(custom.isOff, sprite.sprite);
        Assert.Equal(Color.white, Game.Colour(sprite));
        Game.Steps(750);
        Assert.Equal(Color.red, Game.Colour(sprite));
    }

    [Fact]
    public void SpawnersPlaceCopiesOfTheirPrefabOnTime()
    {
        Game.Open("Level");
        spawner down = Game.Get<spawner>("Spawner");
        Spawner_right right = Game.Get<Spawner_right>("Spawner Right");
        // With speed zero the copies stay where they were placed, so their positions can be
        // compared exactly.
        down.spawn.GetComponent<enemy_movement>().speed = 0;
        right.spawn.GetComponent<Enemy_movement_right>().speed = 0;
        // GameObject's constructor appends to Engine.objects, so positions come in spawn order.
        Vector3[] Spawned(string name) => Engine.objects.Where(o => o.name == name).Select(o => o.transform.position).ToArray();

        // At 46 steps (0.92 s), only the right spawner has placed a copy; the down spawner waits
        // time_delayed_to_start, 1 s.
        Game.Steps(45);
        Assert.Empty(Spawned("Enemy(Clone)"));
        Assert.Single(Spawned("Enemy Right(Clone)"));
        Game.Steps(10);
        Assert.Equal(new[] { down.transform.position + new Vector3(0, -2, 0) }, Spawned("Enemy(Clone)"));
        Game.Steps(90);
        Assert.Single(Spawned("Enemy(Clone)"));
        Assert.Equal(right.transform.position + new Vector3(2, 0, 0), Spawned("Enemy Right(Clone)")[1]);
        Game.Steps(10);
        Assert.Equal(2, Spawned("Enemy(Clone)").Length);
        // Engine.Prefab removed the prefab from the scene, so only its copies run.
        Assert.DoesNotContain(down.spawn, Engine.objects);
    }

    [Fact]
    public void EnemiesMoveEachStepAndLeaveAfterThreeHundred()
    {
        Game.Open("Level");
        void Check(GameObject prefab, float direction)
        {
            GameObject enemy = Object.Instantiate(prefab);
            float y = enemy.transform.position.y;
            Game.Steps(299);
            // Speed 2 × 0.02 s × 299 steps = 11.96 units: the Enemy copy rises by that much, and
            // the Enemy Right copy falls.
            Assert.Equal(y + direction * 2 * Time.deltaTime * 299, enemy.transform.position.y, 0.001f);
            // The 300th step, 6 s after the copy was made, removes it, because Destroy takes
            // effect at the end of a step.
            Game.Steps(1);
            Assert.DoesNotContain(enemy, Engine.objects);
        }
        Check(Game.Get<spawner>("Spawner").spawn, 1);
        Check(Game.Get<Spawner_right>("Spawner Right").spawn, -1);
    }
}
