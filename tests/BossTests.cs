/*
 * Runs each boss script through simulated time and checks what it spawns, where it moves and what
 * it logs. Tests build their scenes from shared helpers: a player at a given x, the boss, prefabs
 * named Flame and Wave, and fire points from Point at x -1 and 1. Spawned copies are counted by
 * their "(Clone)" names, which shows how many flames or waves are alive at a given time.
 */
using UnityEngine;
using Xunit;

// The bosses and the flamer: radar, chase, momentum and their attacks.
public class BossTests : Play
{
    static Transform Point(string name, float x)
    {
        Transform point = new GameObject(name).transform;
        point.position = new Vector3(x, 0f);
        return point;
    }

    [Fact]
    public void BossAiAttacksWithFireOrALaughWaveEveryCooldown()
    {
        PlayerHealth player = Player(5f, 0f);
        BossAI boss = Make<BossAI>("Boss", 1f, 2f);
        boss.laughWavePrefab = Prefab("Wave");
        boss.leftFireObject = new GameObject("LeftFire");
        boss.rightFireObject = new GameObject("RightFire");
        boss.leftFireObject.SetActive(false);
        boss.rightFireObject.SetActive(false);
        // The first 1.5 s lets the boss find the player before any attacks are counted.
        Engine.Play(1.5f);
        Assert.Same(player.transform, boss.player);
        int fires = 0, waves = 0;
        // Each 3 s pass is read as one attack: both fire objects active means fire; otherwise one
        // more wave must exist, since earlier waves stay alive. The test needs both kinds within
        // 20 passes, not a fixed order.
        for (int i = 0; i < 20; i++)
        {
            Engine.Play(3f);
            bool fire = boss.leftFireObject.activeSelf && boss.rightFireObject.activeSelf;
            Assert.Equal(waves + (fire ? 0 : 1), Count("Wave(Clone)"));
            if (fire) fires++;
            else waves++;
        }
        Assert.True(fires > 0 && waves > 0);
        // The wave starts at the boss's own position, (1, 2), not at the player's.
        Assert.Equal(new Vector3(1f, 2f), Engine.Find("Wave(Clone)")[0].transform.position);
    }

    [Fact]
    public void BossHeavyChasesThePlayerAndAttacksOnceMomentumIsBuilt()
    {
        PlayerHealth player = Player(3f, 0f);
        BossHeavyController boss = Make<BossHeavyController>("Boss");
        boss.visualSprite = new GameObject("Visual").transform;
        boss.visualSprite.parent = boss.transform;
        boss.flamePrefab = Prefab("Flame");
        boss.laughWavePrefab = Prefab("Wave");
        boss.leftFirePoint = Point("Left", -1f);
        boss.rightFirePoint = Point("Right", 1f);
        // After 1 s the boss has flipped to x scale -1 and stopped 0.9 to 1 unit from the player
        // at x 3.
        Engine.Play(1f);
        Assert.Equal(-1f, boss.transform.localScale.x);
        Assert.InRange(Vector2.Distance(boss.transform.position, player.transform.position), 0.9f, 1f);
        Assert.NotEqual(Vector3.zero, boss.visualSprite.localPosition);
        // By 5 s two momentum stacks are built; 2.6 s more spends them on a flame attack at the
        // left and right points.
        Engine.Play(4f);
        Assert.Equal(2, boss.momentumCount);
        Engine.Play(2.6f);
        Assert.Equal(0, boss.momentumCount);
        GameObject[] flames = Engine.Find("Flame(Clone)");
        Assert.Equal((-1f, 1f), (flames[0].transform.position.x, flames[1].transform.position.x));
        Engine.Play(3.5f);
        Assert.Equal(0, Count("Flame(Clone)"));
        // Split on the detection message, the log gives two parts, so the message was logged
        // exactly once.
        Assert.Equal(2, log.ToString().Split("OYUNCU TESPİT EDİLDİ").Length);
    }

    [Fact]
    public void BossHeavyComboOnALowRollThrowsALaughWave()
    {
        Player(1f, 0f);
        BossHeavyController boss = Make<BossHeavyController>("Boss", 0f, 0f);
        boss.laughWavePrefab = Prefab("Wave");
        // No momentum is needed, so the combo can start at once.
        boss.requiredMomentum = 0;
        Random.InitState(14); // Random.Range(1, 100) gives 4
        Engine.Play(2.2f);
        Assert.Equal(Vector3.zero, Assert.Single(Engine.Find("Wave(Clone)")).transform.position);
    }

    [Fact]
    public void HeavyFlamerFiresLeftThenRightAndBurnsEachOut()
    {
        HeavyFlamer flamer = Make<HeavyFlamer>("Flamer");
        flamer.flamePrefab = Prefab("Flame");
        flamer.leftFirePoint = Point("Left", -1f);
        flamer.rightFirePoint = Point("Right", 1f);
        flamer.visualSprite = new GameObject("Visual").transform;
        // The times trace one cycle: the left flame at once, the right by 0.6 s, the left gone by
        // 1.1 s, both gone by 1.6 s and a new left flame by 3.6 s; so each flame lasts between 0.6
        // and 1.1 s.
        Engine.Frame();
        Assert.Equal(-1f, Assert.Single(Engine.Find("Flame(Clone)")).transform.position.x);
        Engine.Play(0.6f);
        Assert.Equal(2, Count("Flame(Clone)"));
        Engine.Play(0.5f);
        Assert.Equal(1f, Assert.Single(Engine.Find("Flame(Clone)")).transform.position.x);
        Engine.Play(0.5f);
        Assert.Equal(0, Count("Flame(Clone)"));
        Engine.Play(2f);
        Assert.Equal(-1f, Assert.Single(Engine.Find("Flame(Clone)")).transform.position.x);
        Assert.NotEqual(Vector3.zero, flamer.visualSprite.localPosition);
    }

    /// <summary>
    /// Sets the two world flags as opposites and supplies every prefab and point, so either world's
    /// branch can run.
    /// </summary>
    static WorldBossController WorldBoss(bool world1)
    {
        WorldBossController boss = Make<WorldBossController>("Boss");
        boss.isWorld1 = world1;
        boss.isWorld2 = !world1;
        boss.bossVisualWorld1 = new GameObject("Visual1");
        boss.bossVisualWorld2 = new GameObject("Visual2");
        boss.laughWavePrefab = Prefab("Wave");
        boss.flamePrefab = Prefab("Flame");
        boss.leftFirePoint = Point("Left", -1f);
        boss.rightFirePoint = Point("Right", 1f);
        return boss;
    }

    [Fact]
    public void WorldBossInWorld1WalksToThePlayerAndThrowsLaughWaves()
    {
        PlayerHealth player = Player(3f, 0f);
        WorldBossController boss = WorldBoss(true);
        Engine.Play(1f);
        Assert.Equal((true, false), (boss.bossVisualWorld1.activeSelf, boss.bossVisualWorld2.activeSelf));
        Assert.Equal(-1f, boss.transform.localScale.x);
        Assert.InRange(Vector2.Distance(boss.transform.position, player.transform.position), 0.9f, 1f);
        Assert.Equal(0, Count("Wave(Clone)"));
        // One pass at a time, every 2 s: momentum 1 to 3, then a wave at about 8 s.
        Engine.Play(7.2f);
        Assert.Contains("MOMENTUM YÜKLENDİ -> 3", log.ToString());
        Assert.Equal(1, Count("Wave(Clone)"));
        // The wave spent the momentum, so the next three passes charge it again.
        Engine.Play(6f);
        Assert.Equal(1, Count("Wave(Clone)"));
    }

    [Fact]
    public void WorldBossInWorld2StaysAndMakesFireStrikes()
    {
        Player(3f, 0f);
        WorldBossController boss = WorldBoss(false);
        Engine.Play(8.2f);
        Assert.Equal((false, true), (boss.bossVisualWorld1.activeSelf, boss.bossVisualWorld2.activeSelf));
        // The world 2 boss is still at the origin after 8.2 s, and its strike has made two flames.
        Assert.Equal(Vector3.zero, boss.transform.position);
        Assert.Equal(2, Count("Flame(Clone)"));
        Assert.Equal(0, Count("Wave(Clone)"));
        // The next pass starts after the strike has ended and reset the momentum.
        Engine.Play(2f);
        Assert.Equal(0, Count("Flame(Clone)"));
    }

    [Fact]
    public void WorldBossOutOfRangeLosesItsXVelocity()
    {
        Player(30f, 0f);
        Rigidbody2D body = WorldBoss(true).gameObject.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.linearVelocity = new Vector2(5f, -2f);
        // The player at x 30 is out of range: one frame zeroes the x velocity and keeps y, since
        // gravityScale 0 adds nothing.
        Engine.Frame();
        Assert.Equal(new Vector2(0f, -2f), body.linearVelocity);
    }
}
