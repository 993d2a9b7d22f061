// The host's part, as the engine would play it: registers the scenes in build order, builds each
// in code as the scene would hold it (art is a blank placeholder), presses Play on the main menu
// and drives the level's frames with scripted presses. Every rule of the game stays in src/.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

PlayerHealth player = null;
PlayerMagic magic = null;
EnemyHealth enemy = null;
LevelEndChoice levelEnd = null;

GameObject Make(string name, float x, float y, Transform parent = null)
{
    var g = new GameObject(name);
    g.transform.parent = parent;
    g.transform.position = new Vector3(x, y);
    return g;
}

// A prefab with a trigger collider, as the projectiles are.
GameObject Projectile<T>(string name) where T : Component
{
    GameObject prefab = Engine.Prefab(new GameObject(name));
    prefab.AddComponent<CircleCollider2D>().isTrigger = true;
    prefab.AddComponent<T>();
    return prefab;
}

void Camera(float y)
{
    GameObject camera = Make("Main Camera", 0f, y);
    camera.tag = "MainCamera";
    camera.AddComponent<Camera>();
    camera.AddComponent<KameraTitret>();
}

void BuildLevel()
{
    Camera(2f);

    // The player falls onto the trampoline, facing the enemy.
    GameObject p = Make("Player", 0f, 2f);
    p.tag = "Player";
    p.layer = LayerMask.NameToLayer("Player");
    p.AddComponent<Rigidbody2D>();
    p.AddComponent<CircleCollider2D>();
    p.AddComponent<PlayerMovement>();
    player = p.AddComponent<PlayerHealth>();
    player.healthSlider = Make("Health Slider", 0f, 0f).AddComponent<Slider>();
    player.healthSlider.value = player.maxHealth;
    magic = p.AddComponent<PlayerMagic>();
    magic.magicPrefab = Projectile<MagicProjectile>("MagicProjectile");
    magic.firePoint = Make("FirePoint", 0.6f, 2f, p.transform).transform;
    magic.visualMasks = new[] { Make("Mask_Red", 0f, 2.3f, p.transform), Make("Mask_Purple", 0f, 2.3f, p.transform), Make("Mask_Green", 0f, 2.3f, p.transform) };

    var trampoline = Make("Trampoline", 0f, 0f).AddComponent<Trampoline>();
    trampoline.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.5f);
    trampoline.gameObject.AddComponent<SpriteRenderer>();
    trampoline.durgunSprite = new Sprite();
    trampoline.hafifGerginSprite = new Sprite();
    trampoline.tamGerginSprite = new Sprite();

    // The enemy stands in the line of fire and carries a mask.
    GameObject e = Make("Enemy", 8f, 1.5f);
    e.tag = "Enemy";
    e.AddComponent<BoxCollider2D>().size = new Vector2(1f, 4f);
    e.AddComponent<SpriteRenderer>();
    enemy = e.AddComponent<EnemyHealth>();
    enemy.maskPrefab = Engine.Prefab(new GameObject("Mask"));
    enemy.maskPrefab.AddComponent<MaskItem>().maskID = 1;
    enemy.maskPrefab.AddComponent<Rigidbody2D>().gravityScale = 0f;

    var boss = Make("Boss", -10f, 1f).AddComponent<BossAI>();
    boss.laughWavePrefab = Projectile<LaughWave>("LaughWave");
    boss.leftFireObject = Make("Sol_Ates", -11f, 0f);
    boss.rightFireObject = Make("Sol_Ates (1)", -9f, 0f);
    boss.leftFireObject.SetActive(false);
    boss.rightFireObject.SetActive(false);

    Make("FireTrap", 4f, 0f).AddComponent<FireTrap>().fireObject = Make("Magma_01_Chain", 4f, 0.5f);

    var respawn = Make("RespawnManager", 0f, 0f).AddComponent<RespawnManager>();
    respawn.player = p;
    respawn.currentSpawnPoint = Make("Checkpoint", 0f, 2f).transform;

    levelEnd = Make("LevelEndChoice", 12f, 0f).AddComponent<LevelEndChoice>();
    levelEnd.choicePanel = Make("ChoicePanel", 0f, 0f);
    levelEnd.pressEText = Make("PressE", 12f, 1f);
    levelEnd.choicePanel.SetActive(false);
    levelEnd.pressEText.SetActive(false);
    levelEnd.playerMagicScript = magic;
    var point = Make("InteractionPoint", 12f, 0f).AddComponent<InteractionPoint>();
    point.pressEText = levelEnd.pressEText;
    point.choiceCode = levelEnd;
    levelEnd.interactionPointScript = point;
}

SceneManager.AddScene("MainMenu", () => { Camera(0f); Make("MainMenu", 0f, 0f).AddComponent<MainMenuControl>(); });
SceneManager.AddScene("Level", BuildLevel);
SceneManager.AddScene("Scene3", () => Camera(0f));

SceneManager.LoadScene(0);
Engine.Play(0.5f);
UnityEngine.Object.FindObjectOfType<MainMenuControl>().PlayGame();

// About ten seconds of play: F fires at the enemy, 1 tries a mask before it is owned.
for (int second = 1; second <= 10; second++)
{
    Input.Press(second == 6 ? KeyCode.Alpha1 : KeyCode.F);
    Engine.Play(1f);
}

// The player reaches the level's end and takes the mask, then the attack boost.
levelEnd.SetInRange(true);
levelEnd.ShowPanel();
levelEnd.SelectMagicMask();
Input.Press(KeyCode.Alpha1);
Engine.Frame();
levelEnd.SelectAttackBoost();
Engine.Frame();

Console.WriteLine($"Health: {player.maxHealth}, enemy gone: {enemy == null}, masks owned: [{string.Join(", ", magic.collectedMasks)}], worn: {magic.currentMaskID}, scene: {SceneManager.GetActiveScene().name}");
