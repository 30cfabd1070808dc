// The start: the engine's part for the menus. It loads the first scene of the build order, builds
// each menu scene's objects as the scene holds them, and reads commands, one a line: a method name
// presses the button whose onClick calls it, "wait <seconds>" runs frames, "quit" ends. A button
// that the scene hides or locks can't be pressed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

static GameObject Go(string name, bool active = true)
{
    var g = new GameObject(name);
    g.SetActive(active);
    return g;
}

static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

// The buttons that a scene can hide or lock, by the method that their onClick calls.
var buttons = new Dictionary<string, Button>();

Host.SceneBuilder = scene =>
{
    buttons.Clear();
    Console.WriteLine($"[scene {Application.loadedLevel}: {scene}]");
    switch (scene)
    {
        case "GirisEkrani":
            var menu = Add<GirisEkraniCode>("GirisEkraniCode");
            menu.ReklamPanel = Go("ReklamPanel", false);
            buttons["goToStore"] = buttons["ReklamKapat"] = menu.ReklamPanel.AddComponent<Button>();
            menu.ReklamAudio = Go("ReklamAudio");
            menu.oyunAudio = Go("oyunAudio", false);
            menu.adPlayer = Add<VideoPlayer>("adPlayer");
            menu.adPlayer.enabled = false;
            break;
        case "GecisEkran":
            Add<GecisCode>("GecisCode");
            break;
        case "tutorial":
            var tutorial = Add<tutorialCode>("tutorialCode");
            (tutorial.Pic1, tutorial.Pic2, tutorial.Pic3, tutorial.Pic4) = (Go("Pic1"), Go("Pic2"), Go("Pic3"), Go("Pic4"));
            (tutorial.gec1, tutorial.gec2, tutorial.gec3, tutorial.gec4, tutorial.gec5) =
                (Go("gec1", false), Go("gec2", false), Go("gec3", false), Go("gec4", false), Go("gec5", false));
            var gecs = new[] { tutorial.gec1, tutorial.gec2, tutorial.gec3, tutorial.gec4, tutorial.gec5 };
            for (int i = 0; i < gecs.Length; i++) buttons["skip" + (i + 1)] = gecs[i].AddComponent<Button>();
            break;
        case "LevelSelect":
            var selector = Add<LevelSelector>("LevelSelector");
            selector.levelButtons = Enumerable.Range(1, 6).Select(i =>
            {
                var button = Add<Button>("Level" + i);
                var text = Add<Text>("Text");
                text.text = i.ToString();
                text.transform.parent = button.transform;
                buttons[i == 1 ? "iha" : "level" + i] = button;
                return button;
            }).ToArray();
            selector.maps = Enumerable.Range(1, 6).Select(i => Go("Map" + i, false)).ToArray();
            Add<LevelManager>("LevelManager");
            break;
        case "Ayarlar":
            var settings = Add<settingsCode>("settingsCode");
            settings.sesSlider = Add<Slider>("sesSlider");
            settings.music = Add<AudioSource>("music");
            settings.warSounds = Add<AudioSource>("warSounds");
            break;
        case "hakkında":
            Add<HakkındaCode>("HakkındaCode");
            break;
        default:
            Console.WriteLine("(a level or video scene: not built here)");
            break;
    }
};

// Frames run at real-time pace, so that the promo request has its time as on a device.
static void Wait(float seconds)
{
    for (int i = (int)Math.Round(seconds * 64); i > 0 && !Host.quit; i--)
    {
        Host.Frame();
        Thread.Sleep(15);
    }
}

Application.LoadLevel(0);
Wait(0.5f);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "wait" && words.Length == 2) Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    else if (buttons.TryGetValue(words[0], out var button) && !(button.gameObject.activeInHierarchy && button.interactable))
        Console.WriteLine($"{words[0]} can't be pressed now: its button is hidden or locked");
    else if (!Host.Press(words[0])) Console.WriteLine($"no button calls {words[0]} in {Application.loadedLevelName}");
    Host.Frame();
}
