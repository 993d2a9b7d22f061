/*
 * Each prop is run on the engine clock and the test checks the state it leaves behind: a spawner's
 * clones, a trap's fire object, a trampoline's sprites and the player's velocity, and the scene
 * loads from the menu and the level end. Objects come from the base class's Make and Player
 * helpers. Engine.Play advances time by seconds and Engine.Frame by single steps, so each asserted
 * count follows from how far the clock was moved.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The level's props and the scene flow: spawner, fire trap, trampoline, menu and level end.
public class LevelTests : Play
{
    static BallSpawner Spawner()
    {
        // The spawner sits at (3, 4) so a clone's position shows where it was placed, and a
        // one-second interval keeps the counts below whole.
        BallSpawner spawner = Make<BallSpawner>("Spawner", 3f, 4f);
        spawner.ballPrefab = Prefab("Ball");
        spawner.spawnInterval = 1f;
        return spawner;
    }

    [Fact]
    public void BallSpawnerSpawnsAtOnceThenEveryIntervalInOneLoop()
    {
        BallSpawner spawner = Spawner();
        // A second StartSpawning must not start a second loop: one clone appears at once, and
        // after 2.5 s there are three, spawned at 0, 1 and 2 s.
        spawner.StartSpawning();
        spawner.StartSpawning();
        Assert.Equal(new Vector3(3f, 4f), Assert.Single(Engine.Find("Ball(Clone)")).transform.position);
        Engine.Play(2.5f);
        Assert.Equal(3, Count("Ball(Clone)"));
    }

    [Fact]
    public void BallSpawnerStoppedAndStartedAgain()
    {
        BallSpawner spawner = Spawner();
        spawner.StartSpawning();
        // Stopping right after the first spawn holds the count at 1 for two seconds, and starting
        // again spawns one at once without waiting an interval.
        spawner.StopSpawning();
        Engine.Play(2f);
        Assert.Equal(1, Count("Ball(Clone)"));
        spawner.StartSpawning();
        Assert.Equal(2, Count("Ball(Clone)"));
    }

    [Fact]
    public void DropdownSampleDeletesThePrefsAndHides()
    {
        // PlayerPrefs points at a temporary file holding one entry, so deleting the prefs shows up
        // as an empty file.
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.path, "music=1\n");
        DropdownSample dropdown = Make<DropdownSample>("Dropdown");
        dropdown.OnButtonClick();
        Assert.Equal("", File.ReadAllText(PlayerPrefs.path));
        Assert.False(dropdown.gameObject.activeSelf);
    }

    [Fact]
    public void FireTrapBurnsThenRests()
    {
        FireTrap trap = Make<FireTrap>("Trap");
        trap.fireObject = new GameObject("Fire");
        trap.fireObject.SetActive(false);
        // The fire starts hidden. It is on at 2.9 s, off at 3.1 s and on again by 5.1 s, which
        // pins each switch between those checks.
        Engine.Play(2.9f);
        Assert.True(trap.fireObject.activeSelf);
        Engine.Play(0.2f);
        Assert.False(trap.fireObject.activeSelf);
        Engine.Play(2f);
        Assert.True(trap.fireObject.activeSelf);
    }

    // A trampoline under a player that falls from fallY, with the given downward speed.
    static Trampoline Bounce(float fallY, float speed, out Rigidbody2D body)
    {
        Trampoline trampoline = Make<Trampoline>("Trampoline");
        // A 2 by 0.5 box centred on the origin puts the top at y 0.25. The three sprites are
        // separate objects so Assert.Same can tell which one is shown.
        trampoline.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.5f);
        trampoline.gameObject.AddComponent<SpriteRenderer>();
        trampoline.durgunSprite = new Sprite();
        trampoline.hafifGerginSprite = new Sprite();
        trampoline.tamGerginSprite = new Sprite();
        PlayerHealth player = Player(0f, fallY);
        player.gameObject.AddComponent<PlayerMovement>();
        body = player.gameObject.AddComponent<Rigidbody2D>();
        body.linearVelocity = new Vector2(0f, -speed);
        return trampoline;
    }

    [Fact]
    public void TrampolineLaunchesALandingPlayerAndShakesTheCamera()
    {
        Trampoline trampoline = Bounce(2f, 0f, out Rigidbody2D body);
        body.GetComponent<PlayerMovement>().lastJumpTime = 0.25f; // 0.25 s before it lands
        KameraTitret camera = Make<KameraTitret>("Camera", 0f, 1f);
        SpriteRenderer sprite = trampoline.GetComponent<SpriteRenderer>();
        // Frames step until the fully stretched sprite shows, capped at 60 so a trampoline that
        // never reacts fails the asserts instead of looping. On that frame the player is held
        // still and the camera has left (0, 1).
        for (int i = 0; i < 60 && sprite.sprite != trampoline.tamGerginSprite; i++) Engine.Frame();
        Assert.Equal(Vector2.zero, body.linearVelocity);
        Assert.NotEqual(new Vector3(0f, 1f), camera.transform.localPosition);
        Engine.Frame();
        // One frame later the speed is a force of 300 over a 1/60 s step, less one step of
        // gravity: (300 - 9.81) / 60, about 4.84.
        Assert.Equal((300f - 9.81f) / 60f, body.linearVelocity.y, 3);
        Engine.Play(0.1f);
        // The sprite eases back, slightly stretched 0.1 s on and at rest 0.2 s later, and the
        // camera returns to (0, 1).
        Assert.Same(trampoline.hafifGerginSprite, sprite.sprite);
        Engine.Play(0.2f);
        Assert.Same(trampoline.durgunSprite, sprite.sprite);
        Assert.Equal(new Vector3(0f, 1f), camera.transform.localPosition);
    }

    [Fact]
    public void TrampolineAddsTheMultiplierAfterARecentJump()
    {
        Trampoline trampoline = Bounce(1f, 3f, out Rigidbody2D body);
        // A jump in the same instant as the landing gets the boost that a 0.25 s gap did not: the
        // force triples to 900, giving (900 - 9.81) / 60.
        body.GetComponent<PlayerMovement>().lastJumpTime = Time.time; // just before it lands
        for (int i = 0; i < 60 && body.linearVelocity.y < 0f; i++) Engine.Frame();
        Engine.Frame();
        Assert.Equal((900f - 9.81f) / 60f, body.linearVelocity.y, 3);
    }

    [Fact]
    public void TrampolineIgnoresASlowContact()
    {
        Trampoline trampoline = Bounce(1f, 0.4f, out Rigidbody2D body);
        // With gravity off the player falls at a steady 0.4 and reaches y 0.6 in a second. That is
        // below 0.75, where its 0.5-radius circle meets the top at 0.25. The speed is unchanged
        // and no sprite is set, so this slow contact does nothing.
        body.gravityScale = 0f;
        Engine.Play(1f);
        Assert.True(body.transform.position.y < 0.75f);
        Assert.Equal(-0.4f, body.linearVelocity.y);
        Assert.Null(trampoline.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void SpringTopSwitchesOffItsParentsTrampolineAndLaunches()
    {
        Trampoline springBase = Make<Trampoline>("Spring_Base");
        Trampoline top = Bounce(1f, 3f, out Rigidbody2D body);
        top.name = "Spring_Top";
        // Once this trampoline is named Spring_Top under a Spring_Base, landing disables the
        // parent's Trampoline component but leaves its GameObject active.
        top.transform.parent = springBase.transform;
        for (int i = 0; i < 60 && body.linearVelocity.y < 0f; i++) Engine.Frame();
        Engine.Frame();
        Assert.Equal((true, false), (springBase.gameObject.activeSelf, springBase.enabled));
        Assert.True(body.linearVelocity.y > 0f);
    }

    [Fact]
    public void MainMenuPlaysTheNextSceneOrQuits()
    {
        // Scenes register in build order, Menu as 0 and Level as 1, and each factory builds that
        // scene's objects when it loads.
        SceneManager.AddScene("Menu", () => Make<MainMenuControl>("Menu"));
        SceneManager.AddScene("Level", () => new GameObject("Level"));
        SceneManager.LoadScene(0);
        MainMenuControl menu = Object.FindObjectOfType<MainMenuControl>();
        menu.PlayGame();
        Assert.Equal((1, "Level"), (SceneManager.GetActiveScene().buildIndex, SceneManager.GetActiveScene().name));
        Assert.True(menu == null);
        Assert.Equal(1, Count("Level"));
        SceneManager.LoadScene(0);
        Object.FindObjectOfType<MainMenuControl>().QuitGame();
        // QuitGame logs a line and stops the clock: a second of play afterwards leaves Time.time
        // at 0.
        Assert.Contains("Cikiyorum kanka!", log.ToString());
        Engine.Play(1f);
        Assert.Equal(0f, Time.time);
    }

    [Fact]
    public void LevelEndChoiceGivesAMaskOrLoadsScene3()
    {
        SceneManager.AddScene("Level", () => { });
        SceneManager.AddScene("Scene3", () => { });
        SceneManager.LoadScene(0);
        PlayerHealth player = Player();
        LevelEndChoice choice = Make<LevelEndChoice>("LevelEnd");
        choice.choicePanel = new GameObject("Panel");
        choice.pressEText = new GameObject("PressE");
        choice.pressEText.SetActive(false);
        choice.playerMagicScript = player.gameObject.AddComponent<PlayerMagic>();
        choice.interactionPointScript = Make<InteractionPoint>("Point");
        choice.SetInRange(true);
        Assert.True(choice.pressEText.activeSelf);
        // The field named maxHealth is what damage lowers, so it holds 30 here. ShowPanel puts it
        // back to 100 while pausing time.
        player.TakeDamage(70);
        choice.ShowPanel();
        Assert.Equal((true, 0f, 100), (choice.choicePanel.activeSelf, Time.timeScale, player.maxHealth));
        choice.SelectMagicMask();
        Assert.Equal((1, false, 1f, false), (choice.playerMagicScript.GetMaskCount(1), choice.choicePanel.activeSelf, Time.timeScale, choice.interactionPointScript.gameObject.activeSelf));
        choice.ShowPanel();
        // The attack boost hides the panel, resumes time and loads Scene3, which is build index 1
        // here.
        choice.SelectAttackBoost();
        Assert.Equal((false, 1f, "Scene3"), (choice.choicePanel.activeSelf, Time.timeScale, SceneManager.GetActiveScene().name));
        Assert.Contains("Sihirli Maske Secildi", log.ToString());
        Assert.Contains("Saldirinin Gucu Secildi", log.ToString());
    }

    [Fact]
    public void LevelEndChoiceWithNoPromptSetIgnoresTheRange()
    {
        LevelEndChoice choice = Make<LevelEndChoice>("LevelEnd");
        Assert.Null(Record.Exception(() => choice.SetInRange(true)));
    }
}
