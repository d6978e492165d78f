// The host's frame loop: reads one line of standard input a frame, either the keys held that frame
// (left right up down fire missile, any mix, none for an idle frame) or one button clicked (pause
// resume rate ad rewarded), steps the frame and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

Level level = new Level(args.Contains("PatluBasicBullet3"));
int frame = 0, adsSeen = 0, urlsSeen = 0;
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int Held(string key) => words.Contains(key) ? 1 : 0;
    CrossPlatformInputManager.SetAxis("Horizontal", Held("right") - Held("left"));
    CrossPlatformInputManager.SetAxis("Vertical", Held("up") - Held("down"));
    Press("Fire1", Held("fire"));
    Press("Missile1", Held("missile"));
    if (Held("pause") == 1)
        level.pauseButton.Pause();
    if (Held("resume") == 1)
        level.pausy.nopausy();
    if (Held("rate") == 1)
        level.rate.openURL();
    if (Held("ad") == 1)
        level.ads.NormalAd();
    if (Held("rewarded") == 1)
        level.ads.NonSkipableAd();

    SceneManager.Step(0.1f);

    Vector2 facing = level.gun.transform.up;
    string seen = level.player
        ? $"player {(Vector2)level.player.transform.position} facing ({Mathf.RoundToInt(facing.x)}, {Mathf.RoundToInt(facing.y)})"
        : "player removed";
    seen += $"  {level.coinText.text}  {level.missileText.text}  health {level.playerBar.fillAmount:F2}"
        + $" boss {level.bossBar.fillAmount:F2} enemies {level.enemyBar.fillAmount:F2}  timeScale {Time.timeScale}";
    if (level.redGun.activeSelf)
        seen += "  [red gun]";
    if (level.menu.activeSelf)
        seen += "  [pause menu]";
    if (level.winScreen.activeSelf)
        seen += "  [YOU WIN]";
    foreach (string placement in Advertisement.Shown.Skip(adsSeen))
        seen += $"  ad shown: {placement}";
    foreach (string url in Application.Opened.Skip(urlsSeen))
        seen += $"  opened {url}";
    adsSeen = Advertisement.Shown.Count;
    urlsSeen = Application.Opened.Count;
    Console.WriteLine($"{++frame,3} {seen}");
}

static void Press(string button, int held)
{
    if (held == 1)
        CrossPlatformInputManager.SetButtonDown(button);
    else
        CrossPlatformInputManager.SetButtonUp(button);
}
