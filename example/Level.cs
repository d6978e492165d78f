// The host's part: builds one level in code the way the scene would, each script of src/ on an
// object with the tag, the collider and the wired fields it needs. Prefabs stay outside the scene.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds each object of the level so the host and the tests can read and move it; a new Level
/// replaces the whole scene.
/// </summary>
public class Level
{
    public readonly GameObject player, gun, boss, sinEnemy, coin, extraMissile, powerUp, redGun, winScreen, menu;
    public readonly GameObject explosion, bullet, missile, yellowBullet, redBullet, projectile;
    public readonly GameObject[] enemies;
    public readonly Text coinText, missileText;
    public readonly Image playerBar, bossBar, enemyBar;
    public readonly PauseMenu pauseButton;
    public readonly Pausy pausy;
    public readonly rateMotupatlu rate;
    public readonly showAdvertisement ads;

    public Level(bool patluMissile = false)
    {
        // Must come before any object is made: every GameObject built without the prefab flag
        // joins the scene list, and NewScene clears that list along with time, input, ads and
        // opened URLs.
        SceneManager.NewScene();
        // A prefab stays out of the scene, so it gets no Start or Update and touches nothing;
        // scripts bring a copy in with Instantiate, which carries the SelfDestruct and its 0.5 s
        // along.
        explosion = Make("Untagged", 0f, 0f, prefab: true);
        explosion.AddComponent<SelfDestruct>().destryTime = 0.5f;

        bullet = Projectile("Untagged");
        PlayerBullet playerBullet = bullet.AddComponent<PlayerBullet>();
        // Copy redirects only references that point into the copied object, so each bullet copy
        // still points at the explosion prefab but gets its own AudioSource.
        playerBullet.collidingExplosion = explosion;
        playerBullet.MusicSource = bullet.AddComponent<AudioSource>();
        playerBullet.MusicClip = new AudioClip();

        missile = Projectile("Untagged");
        // Chooses which script the missile prefab carries; the homing-missile test expects 500
        // boss damage without it and 50 with it.
        if (patluMissile)
        {
            PatluBasicBullet3 patlu = missile.AddComponent<PatluBasicBullet3>();
            patlu.collidingExplosionHomingMissile = patlu.groundExplosion = explosion;
            patlu.rotationSpeed = 5f;
        }
        else
        {
            PlayerHomingMissile homing = missile.AddComponent<PlayerHomingMissile>();
            homing.collidingExplosionHomingMissile = homing.groundExplosion = explosion;
            homing.rotationSpeed = 5f;
        }

        yellowBullet = Projectile("Untagged");
        YellowBullet yellow = yellowBullet.AddComponent<YellowBullet>();
        yellow.collidingExplosion = explosion;
        yellow.MusicSource = yellowBullet.AddComponent<AudioSource>();
        yellow.MusicClip = new AudioClip();

        redBullet = Projectile("Untagged");
        redBullet.AddComponent<RedBullet>();

        projectile = Projectile("Enemy");
        projectile.AddComponent<SelfDestruct>().destryTime = 2f;

        // The player, with its gun, missile slot and the two extra guns as children.
        player = Make("Player", -6f, 3f, 0.5f);
        Player script = player.AddComponent<Player>();
        gun = Child(player);
        // Inspector.Set looks the field up by name through reflection; a name that matches no
        // field leaves GetField null and SetValue throws.
        Inspector.Set(script, "gun", gun.transform);
        Inspector.Set(script, "MissileSlot", Child(player).transform);
        // The prefab's Rigidbody2D is stored, not its GameObject; Instantiate given a component
        // returns the matching component of the new copy.
        Inspector.Set(script, "bullet", bullet.GetComponent<Rigidbody2D>());
        Inspector.Set(script, "missile", missile.GetComponent<Rigidbody2D>());
        // One Text serves both the script and the Level field, so what the script writes is what
        // the host prints.
        script.coinText = coinText = new GameObject().AddComponent<Text>();
        script.MissileRemainingText = missileText = new GameObject().AddComponent<Text>();

        GameObject yellowGun = Child(player);
        YellowGun yellowScript = yellowGun.AddComponent<YellowGun>();
        yellowScript.yellowBullet = yellowBullet;
        Inspector.Set(yellowScript, "gun1", yellowGun.transform);
        Inspector.Set(yellowScript, "bullet1", yellowBullet.GetComponent<Rigidbody2D>());

        redGun = Child(player);
        RedGun redScript = redGun.AddComponent<RedGun>();
        redScript.RedBullet = redBullet;
        Inspector.Set(redScript, "gun1", redGun.transform);
        Inspector.Set(redScript, "bullet1", redBullet.GetComponent<Rigidbody2D>());
        // Inactive objects are left out of FindObjectsOfType, so the red gun gets neither Start
        // nor Update until it is set active, as the power-up test shows.
        redGun.SetActive(false);

        // The bars and the win screen.
        playerBar = Bar<PlayerHealthBarScript>();
        // Bar puts the script on the Image's own object, where the bar scripts'
        // GetComponent<Image> in Start finds it.
        bossBar = Bar<MainBossHealthBarScript>();
        enemyBar = Bar<EnemyHealth>();
        winScreen = new GameObject();
        winScreen.SetActive(false);
        // The script's Start stores itself in the static instance, so that field is set only from
        // the first frame on.
        new GameObject().AddComponent<LevelControlScript>().youWinScreen = winScreen;

        // The boss faces left and shoots at the player.
        boss = Make("GroundEnemy", 6f, 3f, 1.5f);
        // A half turn about z makes the boss's right vector (-1, 0) and its up (0, -1); the
        // shooter test expects shots at (-2, 0).
        boss.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        Shooter shooter = boss.AddComponent<Shooter>();
        shooter.projectile = projectile;
        shooter.speedFactor = 1f;
        shooter.delay = 2f;

        enemies = new[] { Make("Enemy", 0f, -2f, 0.5f), Make("Enemy", 3f, -3f, 0.5f) };

        // The sinusoidal enemy is a trigger to the player and solid to bullets.
        sinEnemy = Make("SinEnemy", 7f, -1f, 0.5f, trigger: true);
        // This second collider keeps the default 0.5 radius and no trigger flag; pairs are checked
        // per collider, so an object overlapping both gets a trigger and a collision message.
        sinEnemy.AddComponent<CircleCollider2D>();
        sinEnemy.AddComponent<SinusoidalMove>().playerAndEnemyCollidingExplosion = explosion;

        coin = Make("Coin", -4.5f, 3f, 0.5f);
        extraMissile = Make("ExtraMissile", -3.5f, 3f, 0.5f);
        powerUp = Make("PowerUp", -2.5f, 3f, 0.5f, trigger: true);
        powerUp.AddComponent<PowerUp>().enableRedGun = redGun;

        // The buttons: pause with its menu, rate, and the ads.
        menu = new GameObject();
        pausy = menu.AddComponent<Pausy>();
        // Pausy sits on the menu object it hides, so it gets Update only while the menu is shown.
        pausy.disablePausemenu = menu;
        menu.SetActive(false);
        pauseButton = new GameObject().AddComponent<PauseMenu>();
        pauseButton.pauseMenu = menu;
        rate = new GameObject().AddComponent<rateMotupatlu>();
        ads = new GameObject().AddComponent<showAdvertisement>();
    }

    static GameObject Make(string tag, float x, float y, float radius = 0f, bool prefab = false, bool trigger = false)
    {
        GameObject o = new GameObject(tag, prefab);
        o.transform.position = new Vector3(x, y);
        if (radius > 0f)
        {
            CircleCollider2D collider = o.AddComponent<CircleCollider2D>();
            collider.radius = radius;
            collider.isTrigger = trigger;
        }
        return o;
    }

    // A prefab that flies: a Rigidbody2D and a small collider.
    static GameObject Projectile(string tag)
    {
        GameObject o = Make(tag, 0f, 0f, 0.25f, prefab: true);
        o.AddComponent<Rigidbody2D>();
        return o;
    }

    static GameObject Child(GameObject parent)
    {
        GameObject o = new GameObject();
        // The stub's parent field keeps the child's zero offset, so each child sits on the
        // player's position and follows it.
        o.transform.parent = parent.transform;
        return o;
    }

    static Image Bar<T>() where T : MonoBehaviour, new()
    {
        Image bar = new GameObject().AddComponent<Image>();
        bar.gameObject.AddComponent<T>();
        return bar;
    }
}
