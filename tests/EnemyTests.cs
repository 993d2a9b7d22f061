/*
 * Builds small scenes for enemy health, mask drops, the ceiling spider and its web, then steps
 * simulated time and checks positions, colours, spawned copies and the log. Enemy's mask prefab
 * has a frozen body without gravity, so the tests can see a drop free it. The ceiling goes on a
 * layer named Ground, and the spider's mask is built from that same name.
 */
using UnityEngine;
using Xunit;

// Enemies: health and mask drops, the ceiling spider and its web.
public class EnemyTests : Play
{
    static EnemyHealth Enemy(float dropChance)
    {
        EnemyHealth enemy = Make<EnemyHealth>("Enemy", 2f, 1f);
        enemy.gameObject.AddComponent<SpriteRenderer>();
        enemy.dropChance = dropChance;
        enemy.maskPrefab = Prefab("Mask");
        enemy.maskPrefab.AddComponent<MaskItem>().maskID = 1;
        Rigidbody2D body = enemy.maskPrefab.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.constraints = RigidbodyConstraints2D.FreezeAll;
        return enemy;
    }

    [Fact]
    public void EnemyHealthShakesOnAHitAndDropsAMaskOnDeath()
    {
        EnemyHealth enemy = Enemy(100f);
        var sprite = enemy.GetComponent<SpriteRenderer>();
        enemy.TakeDamage(30);
        // A hit of 30 leaves maxHealth at 70, so the enemy started at 100; the hit shakes it off
        // (2, 1) and tints it red, and 0.2 s later both are undone.
        Assert.Equal(70, enemy.maxHealth);
        Assert.Equal(Color.red, sprite.color);
        Assert.NotEqual(new Vector3(2f, 1f), enemy.transform.position);
        Engine.Play(0.2f);
        Assert.Equal(new Vector3(2f, 1f), enemy.transform.position);
        Assert.Equal(Color.white, sprite.color);
        // A further 80 takes health below zero; at dropChance 100 the death drops a mask, now with
        // gravity, no constraints and an upward throw of 8.
        enemy.TakeDamage(80);
        Rigidbody2D mask = Engine.Find("Mask(Clone)")[0].GetComponent<Rigidbody2D>();
        Assert.Equal((1f, RigidbodyConstraints2D.None, new Vector2(0f, 8f)), (mask.gravityScale, mask.constraints, mask.linearVelocity));
        Assert.Contains("DİKKAT: Maske düştü!", log.ToString());
        // After a frame the enemy is gone and the thrown mask has risen above the enemy's y of 1.
        Engine.Frame();
        Assert.True(enemy == null);
        Assert.True(mask.transform.position.y > 1f);
    }

    [Fact]
    public void EnemyHealthAtDropChanceZeroDropsNothing()
    {
        Enemy(0f).TakeDamage(100);
        Engine.Frame();
        Assert.Equal(0, Count("Mask(Clone)"));
        Assert.Equal(0, Count("Enemy"));
    }

    static Camera MainCamera()
    {
        Camera camera = Make<Camera>("Camera");
        camera.tag = "MainCamera";
        return camera;
    }

    // A ceiling on layer Ground whose bottom is at y 4.5.
    static void Ceiling(float width)
    {
        var ceiling = Make<BoxCollider2D>("Ceiling", 0f, 5f);
        ceiling.size = new Vector2(width, 1f);
        ceiling.gameObject.layer = LayerMask.NameToLayer("Ground");
    }

    static CeilingSpider Spider(float ledgeY)
    {
        CeilingSpider spider = Make<CeilingSpider>("Spider");
        spider.groundLayer = LayerMask.GetMask("Ground");
        spider.mask2Prefab = Prefab("Mask2");
        spider.ledgeCheck = new GameObject("Ledge").transform;
        // The tests use 4.45, 0.05 under the ceiling's bottom, and the patrol test shows that this
        // still counts as ceiling.
        spider.ledgeCheck.position = new Vector3(0f, ledgeY);
        return spider;
    }

    // The spider hangs at y 4 under the ceiling, its ledge check a child above it; the player is
    // below, and the ledge check leaves the ceiling as the spider drops.
    [Fact]
    public void CeilingSpiderPatrolsThenDropsOnThePlayerAndLeavesAMask()
    {
        MainCamera();
        Ceiling(20f);
        Player(0.5f, 1f).GetComponent<CircleCollider2D>().radius = 0.3f;
        CeilingSpider spider = Spider(4.45f);
        spider.transform.position = new Vector3(0f, 4f);
        spider.ledgeCheck.parent = spider.transform;
        // After 0.3 s the spider has walked right, to x 0.15 to 0.3, unturned and at its starting
        // height.
        Engine.Play(0.3f);
        Assert.Equal(0f, spider.transform.eulerAngles.z);
        Assert.InRange(spider.transform.position.x, 0.15f, 0.3f);
        Assert.Equal(4f, spider.transform.position.y);
        // It then drops onto the player and is destroyed, leaving Mask2 about half a unit below
        // the player's centre.
        Engine.Play(1.5f);
        Assert.True(spider == null);
        Vector3 mask = Engine.Find("Mask2(Clone)")[0].transform.position;
        Assert.InRange(mask.y, 0.4f, 0.51f);
    }

    [Fact]
    public void CeilingSpiderTurnsWhereThereIsNoCeiling()
    {
        MainCamera();
        CeilingSpider spider = Spider(4.45f);
        // With no ceiling, the spider turns to 180 degrees within 0.5 s and has moved to x -1.5.
        Engine.Play(0.5f);
        Assert.Equal(180f, spider.transform.eulerAngles.z, 3);
        Assert.Equal(-1.5f, spider.transform.position.x, 3);
    }

    // A spider whose settings sit in a disabled CeilingSpider, with a web, clicked at the ceiling
    // above it.
    static SpiderWeb WebUnderCeiling()
    {
        MainCamera();
        Ceiling(10f);
        CeilingSpider old = Spider(0f);
        old.enabled = false;
        old.ledgeCheck.parent = old.transform;
        SpiderWeb web = old.gameObject.AddComponent<SpiderWeb>();
        web.groundLayer = old.groundLayer;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height * 0.9f);
        Input.Press(KeyCode.Mouse0);
        return web;
    }

    [Fact]
    public void SpiderWebCatchesTheCeilingAndClimbsAsACeilingSpider()
    {
        SpiderWeb web = WebUnderCeiling();
        CeilingSpider old = web.GetComponent<CeilingSpider>();
        var line = web.gameObject.AddComponent<LineRenderer>();
        web.lineRenderer = line;
        web.shootPoint = web.transform;
        // One frame fires the web: the web disables itself and the line reaches (0, 4.5), the
        // ceiling's bottom straight above.
        Engine.Frame();
        Assert.False(web.enabled);
        Assert.Equal(new Vector3(0f, 4.5f), line.GetPosition(1));
        // The old spider's settings are kept and the spider is destroyed, so the CeilingSpider
        // found after 0.5 s must be a new one carrying the same values.
        var handed = (old.groundLayer.value, old.mask2Prefab, old.ledgeCheck);
        Object.Destroy(old);
        Engine.Play(0.5f);
        CeilingSpider climber = web.GetComponent<CeilingSpider>();
        Assert.Equal(handed, (climber.groundLayer.value, climber.mask2Prefab, climber.ledgeCheck));
        Assert.InRange(web.transform.position.y, 4.4f, 4.5f);
        float x = climber.transform.position.x;
        Engine.Play(0.2f);
        Assert.Equal(0f, climber.transform.eulerAngles.z);
        Assert.True(climber.transform.position.x > x);
        Assert.DoesNotContain("Exception", log.ToString());
        // Detaching hides the line and removes the web, but the climber stays.
        web.DetachFromCeiling();
        Engine.Frame();
        Assert.False(line.enabled);
        Assert.Null(climber.GetComponent<SpiderWeb>());
        Assert.True(climber != null);
    }

    [Fact]
    public void SpiderWebWithNoLineStillClimbs()
    {
        // No LineRenderer or shoot point is set, yet the spider still climbs to just under the
        // ceiling.
        SpiderWeb web = WebUnderCeiling();
        Engine.Play(0.5f);
        Assert.InRange(web.transform.position.y, 4.4f, 4.5f);
    }
}
