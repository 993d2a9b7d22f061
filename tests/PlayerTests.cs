/*
 * Checks the player's health, magic and respawn, and the projectiles that hit it or that it fires.
 * Each test builds its objects with the shared helpers, presses keys through Input.Press and steps
 * the engine clock. Magic, Shot and Spell assemble the fire point, the mask visuals and the
 * trigger projectiles. The asserts read positions, clone counts by name, health values and the
 * captured log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The player's health, magic and respawn, and the projectiles that hit it or that it fires.
public class PlayerTests : Play
{
    [Fact]
    public void PlayerHealthTakesDamageHealsAndDies()
    {
        PlayerHealth health = Player();
        health.healthSlider = Make<Slider>("Slider");
        health.TakeDamage(30);
        // The health field named maxHealth is what damage lowers: 100 less 30 leaves 70, and the
        // slider mirrors it.
        Assert.Equal(70f, health.healthSlider.value);
        // Negative damage heals, taking 70 to 80. The next 80 damage reaches 0, which pauses time
        // and logs the death after the three health lines.
        health.TakeDamage(-10);
        Assert.Equal(80, health.maxHealth);
        health.TakeDamage(80);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Mevcut Can: 70|Mevcut Can: 80|Mevcut Can: 0|Öldün!|", log.ToString().Replace(System.Environment.NewLine, "|"));
    }

    // The player with three hidden-at-start mask visuals and a fire point ahead of it.
    static PlayerMagic Magic(out GameObject[] masks)
    {
        PlayerMagic magic = Player(0f, 1f).gameObject.AddComponent<PlayerMagic>();
        magic.magicPrefab = Prefab("Magic");
        magic.firePoint = new GameObject("FirePoint").transform;
        magic.firePoint.parent = magic.transform;
        // The fire point is a child half a unit ahead of the player, so turning the player 180
        // degrees moves it to world x -0.5.
        magic.firePoint.localPosition = new Vector3(0.5f, 0f);
        masks = new[] { new GameObject("Red"), new GameObject("Purple"), new GameObject("Green") };
        // Visuals are indexed from 0 for mask IDs from 1, so ID 2 shows masks[1].
        magic.visualMasks = masks;
        return magic;
    }

    [Fact]
    public void PlayerMagicFiresAndWearsAnOwnedMask()
    {
        PlayerMagic magic = Magic(out GameObject[] masks);
        magic.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        Engine.Frame();
        // New GameObjects start active, so this shows that the first frame hides every mask.
        Assert.All(masks, m => Assert.False(m.activeSelf));
        Input.Press(KeyCode.F);
        Engine.Frame();
        Transform shot = Engine.Find("Magic(Clone)")[0].transform;
        // The shot starts at the fire point's x of -0.5 and takes the player's 180-degree
        // rotation.
        Assert.Equal(magic.firePoint.position.x, shot.position.x, 4);
        Assert.Equal(180f, shot.eulerAngles.z, 3);
        magic.AddMaskToInventory(2);
        // Adding a mask already owned leaves its count at 1.
        magic.AddMaskToInventory(2);
        Assert.Equal(1, magic.GetMaskCount(2));
        Input.Press(KeyCode.Alpha2);
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(masks, m => m.activeSelf));
    }

    [Fact]
    public void PlayerMagicDropsShotsInsideFireRateRefusesUnownedMasksAndTakesTheMaskOff()
    {
        PlayerMagic magic = Magic(out GameObject[] masks);
        magic.AddMaskToInventory(1);
        // The presses land at 0, 0.2, 0.4 and 0.6 s. The second F comes 0.4 s after the first and
        // is dropped by the fire rate. Alpha3 is refused with a log line because only mask 1 is
        // owned, so mask 1 stays on.
        foreach (KeyCode key in new[] { KeyCode.F, KeyCode.Alpha1, KeyCode.F, KeyCode.Alpha3 })
        {
            Input.Press(key);
            Engine.Play(0.2f);
        }
        Assert.Equal(1, Count("Magic(Clone)"));
        Assert.Contains("Bu maskeye sahip degilsin!", log.ToString());
        Assert.Equal(1, magic.currentMaskID);
        Input.Press(KeyCode.F);
        // At 0.8 s both keys land in one frame: the shot fires 0.8 s after the first, and Alpha0
        // sets mask ID 0 and hides every visual.
        Input.Press(KeyCode.Alpha0);
        Engine.Frame();
        Assert.Equal(2, Count("Magic(Clone)"));
        Assert.Equal(0, magic.currentMaskID);
        Assert.All(masks, m => Assert.False(m.activeSelf));
    }

    [Fact]
    public void RespawnManagerMovesThePlayerToTheCheckpointOrTheOrigin()
    {
        PlayerHealth player = Player(7f, 7f);
        RespawnManager manager = Make<RespawnManager>("Respawn");
        // Adding the manager registers it as the static instance.
        Assert.Same(manager, RespawnManager.instance);
        manager.player = player.gameObject;
        // With no spawn point set, the player is moved to the origin. Once a checkpoint is set, it
        // is moved there instead.
        RespawnManager.instance.Respawn();
        Assert.Equal(Vector3.zero, player.transform.position);
        manager.currentSpawnPoint = new GameObject("Checkpoint").transform;
        manager.currentSpawnPoint.position = new Vector3(4f, 2f);
        RespawnManager.instance.Respawn();
        Assert.Equal(new Vector3(4f, 2f), player.transform.position);
    }

    // A projectile prefab of the given kind, as a trigger.
    static GameObject Shot<T>(string name) where T : Component
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<CircleCollider2D>().isTrigger = true;
        prefab.AddComponent<T>();
        return prefab;
    }

    // A magic projectile fired at (x, 0) that leaves an Impact.
    static MagicProjectile Spell(float x)
    {
        GameObject shot = Object.Instantiate(Shot<MagicProjectile>("Magic"), new Vector3(x, 0f), Quaternion.identity);
        shot.GetComponent<MagicProjectile>().impactEffect = Prefab("Impact");
        return shot.GetComponent<MagicProjectile>();
    }

    [Fact]
    public void MagicProjectileDamagesTheEnemyAndLeavesAnImpact()
    {
        EnemyHealth enemy = Make<EnemyHealth>("Enemy", 2f, 0f);
        enemy.tag = "Enemy";
        enemy.gameObject.AddComponent<BoxCollider2D>();
        MagicProjectile shot = Spell(0f);
        MagicProjectile back = Spell(-1f);
        // The second shot goes in the negative direction. The first keeps its default and heads
        // for the enemy at (2, 0).
        back.Launch(-1f);
        Engine.Play(0.2f);
        // One hit takes 25 off the enemy's 100 and destroys the shot.
        Assert.Equal(75, enemy.maxHealth);
        Assert.True(shot == null);
        // The impact lands where the shot's circle meets the box edge at 1.5, which puts the
        // shot's centre near 1.
        Assert.InRange(Engine.Find("Impact(Clone)")[0].transform.position.x, 0.5f, 1.5f);
        // Moving from -1 to about -5 in 0.2 s means 20 units a second to the left.
        Assert.InRange(back.transform.position.x, -5.1f, -4.9f);
    }

    [Fact]
    public void MagicProjectileStopsOnGroundWithoutDamage()
    {
        var ground = Make<BoxCollider2D>("Ground", 1f, 0f);
        ground.tag = "Ground";
        ground.gameObject.AddComponent<EnemyHealth>();
        MagicProjectile shot = Spell(0f);
        Engine.Play(0.2f);
        Assert.True(shot == null);
        Assert.Equal(1, Count("Impact(Clone)"));
        // A Ground-tagged object keeps 100 even with an EnemyHealth, though the shot still stops
        // and leaves one impact.
        Assert.Equal(100, ground.GetComponent<EnemyHealth>().maxHealth);
    }

    [Fact]
    public void LaughWaveHurtsThePlayerOnceOrExpires()
    {
        PlayerHealth player = Player(3f, 0f);
        GameObject prefab = Shot<LaughWave>("Wave");
        LaughWave hit = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).GetComponent<LaughWave>();
        LaughWave miss = Object.Instantiate(prefab, new Vector3(0f, 5f), Quaternion.identity).GetComponent<LaughWave>();
        Engine.Play(0.5f);
        // The wave at the origin reaches the player at (3, 0) and takes 15. The one at y 5 misses
        // and, near x 7.5, shows a speed of 15 units a second.
        Assert.Equal(85, player.maxHealth);
        Assert.True(hit == null);
        Assert.InRange(miss.transform.position.x, 7.4f, 7.6f);
        Engine.Play(2.6f);
        // By 3.1 s the missed wave is gone and the player still has 85, so the hit counted once.
        Assert.True(miss == null);
        Assert.Equal(85, player.maxHealth);
    }

    [Fact]
    public void LaughWaveBreaksOnAWall()
    {
        // The wall's box edge at 0.5 already touches the wave's 0.5-radius circle, so the wave
        // breaks within 0.1 s.
        var wall = Make<BoxCollider2D>("Wall", 1f, 0f);
        wall.tag = "Wall";
        LaughWave wave = Object.Instantiate(Shot<LaughWave>("Wave"), Vector3.zero, Quaternion.identity).GetComponent<LaughWave>();
        Engine.Play(0.1f);
        Assert.True(wave == null);
    }
}
