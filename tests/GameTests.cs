// A test for each thing the game does and for the branches it rests on, on a fresh level as the
// example builds it. The scripts keep static state, so the tests run one at a time.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a new Level, whose NewScene clears the scene, time, input, ads and URLs;
/// statics such as MainBossHealthBarScript.health are set back only by their scripts' Start.
/// </summary>
public class GameTests
{
    // A fresh level after its first frame, when every script has started.
    static Level Begin(bool patlu = false)
    {
        Level level = new Level(patlu);
        // One 0.1 s step runs every Start and leaves Time.frameCount at 1, so a button pressed
        // afterwards counts from frame 2.
        Frames(1);
        return level;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            SceneManager.Step(0.1f);
    }

    static void Put(GameObject o, float x, float y) => o.transform.position = new Vector3(x, y);

    /// <summary>
    /// The copy joins the scene at once, but its scripts get Start only in the next Step.
    /// </summary>
    static GameObject Spawn(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);

    static void Axes(float horizontal, float vertical)
    {
        CrossPlatformInputManager.SetAxis("Horizontal", horizontal);
        CrossPlatformInputManager.SetAxis("Vertical", vertical);
    }

    static void Near(float expected, float actual) => Assert.Equal(expected, actual, 3);

    static void Near(float x, float y, Vector3 actual)
    {
        Near(x, actual.x);
        Near(y, actual.y);
    }

    [Fact]
    public void Move()
    {
        Level level = Begin();
        Axes(-1f, 1f);
        Frames(1);
        // One 0.1 s frame with both axes held moves the player 0.2 on each, from (-6, 3); the gun
        // turns to the unit diagonal.
        Near(-6.2f, 3.2f, level.player.transform.position);
        Near(-0.7071f, 0.7071f, level.gun.transform.up);
    }

    [Fact]
    public void Move_ClampedToTheFieldAndFacingKeptWithoutInput()
    {
        Level level = Begin();
        Axes(-1f, 1f);
        Frames(10);
        // Ten frames would reach (-8, 5); the player stops at the field's corner, (-7, 4).
        Near(-7f, 4f, level.player.transform.position);
        Put(level.player, 6.9f, -3.9f);
        Axes(1f, -1f);
        Frames(1);
        Axes(0f, 0f);
        Frames(1);
        // From (6.9, -3.9) one step would pass (7, -4), so it is clamped there, and the idle frame
        // leaves the gun facing down-right.
        Near(7f, -4f, level.player.transform.position);
        Near(0.7071f, -0.7071f, level.gun.transform.up);
    }

    [Fact]
    public void Fire_OnePressOneBulletThatFliesAlongXForThreeSeconds()
    {
        Level level = Begin();
        Put(level.player, -6f, -4f);
        CrossPlatformInputManager.SetButtonDown("Fire1");
        // GetButtonDown is true only in the press frame, frame 2, so three frames of holding give
        // one bullet.
        Frames(3);
        PlayerBullet bullet = Assert.Single(Object.FindObjectsOfType<PlayerBullet>());
        Near(8f, 0f, bullet.GetComponent<Rigidbody2D>().velocity);
        Frames(26);
        Assert.True(bullet.gameObject);
        Frames(4);
        // The bullet appears at 0.2 s; it is still there at 3.0 s and gone by 3.4 s.
        Assert.False(bullet.gameObject);
    }

    [Fact]
    public void Missiles_FiredWhileAnyAreLeft()
    {
        Level level = Begin();
        CrossPlatformInputManager.SetButtonDown("Missile1");
        Frames(2);
        Assert.Single(Object.FindObjectsOfType<PlayerHomingMissile>());
        Assert.Equal("Missile: 2", level.missileText.text);
        // Emptying the static count, then releasing and pressing again, gives a fresh
        // GetButtonDown next frame; still one missile means none is fired at zero.
        Player.MissileCount = 0;
        CrossPlatformInputManager.SetButtonUp("Missile1");
        CrossPlatformInputManager.SetButtonDown("Missile1");
        Frames(1);
        Assert.Single(Object.FindObjectsOfType<PlayerHomingMissile>());
    }

    [Fact]
    public void Contacts_CoinExtraMissileAndEnemy()
    {
        Level level = Begin();
        Axes(1f, 0f);
        Frames(9);
        // Nine frames take the player from x -6 to -4.2, passing within 1 of the coin at -4.5 and
        // of the extra missile at -3.5, but not of the power-up.
        Assert.Equal("Coin:1", level.coinText.text);
        Assert.Equal("Missile: 5", level.missileText.text);
        Assert.False(level.extraMissile);
        Assert.True(level.player);
        Put(level.enemies[0], level.player.transform.position.x, 3f);
        Frames(1);
        // The collision leaves health at 250 and removes the enemy and the player alike.
        Assert.Equal(250f, PlayerHealthBarScript.health);
        Assert.False(level.enemies[0]);
        Assert.False(level.player);
    }

    [Fact]
    public void Contacts_GroundEnemyRemovesBoth()
    {
        Level level = Begin();
        Put(level.boss, -6f, 3f);
        Frames(1);
        Assert.False(level.boss);
        Assert.False(level.player);
    }

    [Fact]
    public void PlayerHealthBar_SinusoidalEnemyCostsTen()
    {
        Level level = new Level();
        // At (-5, 3) the two 0.5 circles are exactly 1 apart, which doesn't count as touching; the
        // enemy's leftward move during the frames brings the contact, which costs 10 of 300.
        Put(level.sinEnemy, -5f, 3f);
        Frames(2);
        Assert.False(level.sinEnemy);
        Near(290f / 300f, level.playerBar.fillAmount);
    }

    [Fact]
    public void Bullets_PlayerBulletAndYellowBullet()
    {
        Level level = Begin();
        GameObject bullet = Spawn(level.bullet, -1f, -2f);
        Frames(1);
        // The bullet starts 1 from the enemy at (0, -2), beyond the 0.75 radius sum; one 0.8 step
        // at speed 8 closes it, and the bullet outlives the hit.
        Assert.False(level.enemies[0]);
        Assert.True(bullet);
        Assert.True(bullet.GetComponent<AudioSource>().isPlaying);
        Assert.Single(Object.FindObjectsOfType<SelfDestruct>());
        bullet = Spawn(level.bullet, 5f, -1f);
        Frames(1);
        // By now the sinusoidal enemy has moved left to x 5.5, onto this bullet's path, and this
        // time the bullet is removed too.
        Assert.False(level.sinEnemy);
        Assert.False(bullet);
        Spawn(level.bullet, 3.5f, 3f);
        Frames(1);
        // Boss radius 1.5 plus 0.25 gives 1.75; from (3.5, 3) the bullet is 2.5 away and one step
        // leaves 1.7, so it hits for 60 of 1000, and the yellow bullet takes 10 more.
        Assert.Equal(940f, MainBossHealthBarScript.health);
        Rigidbody2D yellow = Spawn(level.yellowBullet, 3.5f, 3f).GetComponent<Rigidbody2D>();
        Frames(1);
        Assert.Equal(930f, MainBossHealthBarScript.health);
        Near(0.5f, yellow.velocity.y);
    }

    [Theory]
    [InlineData(false, 500f)]
    [InlineData(true, 50f)]
    public void HomingMissiles_ChaseTheFirstEnemyAndHitTheBoss(bool patlu, float bossDamage)
    {
        Level level = Begin(patlu);
        Rigidbody2D missile = Spawn(level.missile, -3f, -6f).GetComponent<Rigidbody2D>();
        Frames(1);
        Vector3 heading = (level.enemies[0].transform.position - missile.transform.position).normalized;
        Near(heading.x * 10f, heading.y * 10f, missile.velocity);
        Frames(4);
        Assert.False(level.enemies[0]);
        Assert.False(missile.gameObject);
        // The kill halves the shared enemy bar, from 1 to 0.5.
        Assert.Equal(0.5f, EnemyHealth.healthAmount);
        Assert.Single(Object.FindObjectsOfType<SelfDestruct>());
        Spawn(level.missile, 6f, 3f);
        Frames(1);
        // A missile spawned on the boss hits in that frame: 500 with the homing script, 50 with
        // the other.
        Assert.Equal(1000f - bossDamage, MainBossHealthBarScript.health);
        Object.Destroy(level.enemies[1]);
        Frames(1);
        Spawn(level.missile, -3f, -6f);
        MainBossHealthBarScript.health = -1f;
        Frames(1);
        // With both enemies gone and boss health below zero, this frame shows the win screen.
        Assert.True(level.winScreen.activeSelf);
    }

    [Fact]
    public void BossAndWin_OnlyBelowZero()
    {
        Level level = Begin();
        Spawn(level.bullet, -6f, -4f);
        MainBossHealthBarScript.health = 500f;
        Frames(1);
        // The bar shows health over 1000, so 500 fills it halfway.
        Near(0.5f, level.bossBar.fillAmount);
        MainBossHealthBarScript.health = 0f;
        Frames(1);
        Assert.True(level.boss);
        // Health of exactly 0 keeps the boss and leaves the win screen hidden; only -1 ends the
        // fight.
        Assert.False(level.winScreen.activeSelf);
        MainBossHealthBarScript.health = -1f;
        Frames(1);
        Assert.False(level.boss);
        Assert.True(level.winScreen.activeSelf);
        level.winScreen.SetActive(false);
        Spawn(level.yellowBullet, -6f, -4f);
        Frames(1);
        // Once the win screen is hidden by hand, a live YellowBullet doesn't bring it back.
        Assert.False(level.winScreen.activeSelf);
    }

    [Fact]
    public void EnemyHealthBar_RedBulletKillTakesATenth()
    {
        Level level = Begin();
        GameObject red = Spawn(level.redBullet, -1f, -2f);
        Frames(2);
        Assert.False(level.enemies[0]);
        Assert.False(red);
        // A red bullet kill takes a tenth from the shared enemy bar, 1 to 0.9.
        Near(0.9f, level.enemyBar.fillAmount);
    }

    [Fact]
    public void PowerUp_PlayerTurnsOnTheRedGun()
    {
        Level level = Begin();
        Put(level.enemies[0], -2.5f, 3f);
        Frames(1);
        Assert.False(level.redGun.activeSelf);
        // The power-up ignores an Enemy on it and reacts only to the player.
        Assert.True(level.powerUp);
        Put(level.player, -2.5f, 3f);
        Frames(1);
        Assert.True(level.redGun.activeSelf);
        Assert.False(level.powerUp);
    }

    [Fact]
    public void PowerUp_GunsFireEveryHeldFrame()
    {
        Level level = Begin();
        level.redGun.SetActive(true);
        Put(level.player, -6f, -4f);
        CrossPlatformInputManager.SetButtonDown("Fire1");
        Frames(3);
        // GetButton stays true every frame the key is held, unlike the single GetButtonDown of the
        // Fire test, so each extra gun fires in all three frames.
        Assert.Equal(3, Object.FindObjectsOfType<RedBullet>().Length);
        Assert.Equal(3, Object.FindObjectsOfType<YellowBullet>().Length);
    }

    [Fact]
    public void Shooter_OneProjectileAfterEachDelay()
    {
        Level level = Begin();
        Frames(15);
        // Rigidbody2D prefabs are outside the scene, so only live copies count: none by 1.6 s, one
        // by 2.6 s, after the 2 s delay.
        Assert.Empty(Object.FindObjectsOfType<Rigidbody2D>());
        Frames(10);
        Rigidbody2D projectile = Assert.Single(Object.FindObjectsOfType<Rigidbody2D>());
        Assert.Equal("Enemy", projectile.gameObject.tag);
        Near(-2f, 0f, projectile.velocity);
    }

    [Fact]
    public void SinusoidalEnemy_MovesLeftSwinging()
    {
        Level level = Begin();
        Frames(2);
        // At 0.3 s the enemy is 1.5 left of x 7 and swings sin(6) × 0.5, about -0.14, off y -1.
        Near(7f - 5f * 0.3f, -1f + Mathf.Sin(0.3f * 20f) * 0.5f, level.sinEnemy.transform.position);
    }

    [Fact]
    public void SelfDestruct_GoneAfterItsTime()
    {
        Level level = Begin();
        GameObject explosion = Spawn(level.explosion, 0f, 0f);
        Frames(4);
        Assert.True(explosion);
        Frames(2);
        // The explosion copy outlives four 0.1 s frames and is gone after six, in line with its
        // 0.5 s.
        Assert.False(explosion);
    }

    [Fact]
    public void Pause_MenuStopsTimeAndNopausyResumes()
    {
        Level level = Begin();
        level.menu.SetActive(true);
        Frames(1);
        Assert.Equal(0f, Time.timeScale);
        level.pausy.nopausy();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(level.menu.activeSelf);
        level.pauseButton.Pause();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(level.menu.activeSelf);
    }

    [Fact]
    public void Pause_KeepsThePlayerAndTheShooterStillUntilNopausy()
    {
        Level level = Begin();
        level.pauseButton.Pause();
        Axes(1f, 0f);
        Frames(30);
        // With timeScale 0 each step has deltaTime 0, so neither motion nor Time.time advances:
        // the player stays at x -6 and no shot comes.
        Near(-6f, level.player.transform.position.x);
        Assert.Empty(Object.FindObjectsOfType<Rigidbody2D>());
        level.pausy.nopausy();
        Frames(20);
        Assert.True(level.player.transform.position.x > -6f);
        Assert.Single(Object.FindObjectsOfType<Rigidbody2D>());
    }

    [Fact]
    public void Rate_OpensTheStoreListing()
    {
        Level level = Begin();
        level.rate.openURL();
        Assert.Contains("details?id=", Assert.Single(Application.Opened));
    }

    [Fact]
    public void Ads_ShownOnlyOnceTheServiceIsInitialised()
    {
        Level level = new Level();
        // Before the first frame no Start has run, and the stub's IsReady stays false until
        // Initialize, so nothing is shown.
        level.ads.NormalAd();
        Assert.Empty(Advertisement.Shown);
        Frames(1);
        level.ads.NormalAd();
        level.ads.NonSkipableAd();
        // After a frame the normal ad uses the default placement and the non-skippable one uses
        // rewardedVideo.
        Assert.Equal(new[] { "default", "rewardedVideo" }, Advertisement.Shown);
    }
}
