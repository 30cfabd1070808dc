/*
 * Tests the main menu, settings, about, tutorial, level select, level one and story video scripts
 * by building only the objects each script needs. Each test then advances the engine with
 * Host.Frame or Host.Run and checks the loaded scene, GecisCode.level, PlayerPrefs values, or
 * which objects and cameras are active. The promo test also answers the menu's web request from a
 * local HttpListener. Every test starts with no saved prefs, so first-launch defaults are what the
 * early asserts see.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class MenuTests : World
{
    [Theory]
    [InlineData(200, "0")]
    [InlineData(200, "http://cdn.test/promo.mp4\nhttp://store.test/game")]
    [InlineData(404, "")]
    public void Main_menu_shows_the_promo_that_the_server_hands_out(int status, string answer)
    {
        // Binding to port 0 makes the OS pick a free port; the listener is stopped at once so the
        // HttpListener below can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        // Serves exactly one request, replying with the case's status code and body, then closes
        // the response.
        server.GetContextAsync().ContinueWith(t =>
        {
            t.Result.Response.StatusCode = status;
            t.Result.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer));
            t.Result.Response.Close();
        });
        Environment.SetEnvironmentVariable("UNITY_HOSTS", $"www.studio.example=http://127.0.0.1:{port}");
        var menu = Add<GirisEkraniCode>();
        (menu.ReklamPanel, menu.ReklamAudio, menu.oyunAudio) = (Go("ReklamPanel", active: false), Go("ReklamAudio"), Go("oyunAudio", active: false));
        menu.adPlayer = Add<VideoPlayer>();
        menu.adPlayer.enabled = false;
        // The reply arrives asynchronously, so the loop polls up to 500 frames, with 10 ms sleeps
        // between them, until either the game music or the ad panel becomes active.
        for (int i = 0; i < 500 && !menu.oyunAudio.activeSelf && !menu.ReklamPanel.activeSelf; i++)
        {
            Host.Frame();
            Thread.Sleep(10);
        }
        // Whatever the server answers, the menu is expected to have stored 0.1 under "ses".
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("ses"));
        var promo = answer.Split('\n');
        // Only a two-line body counts as a promo: video URL first, store link second. "0" splits
        // to one element, and so does the empty 404 body ([""]), so both fall to the plain-music
        // branch.
        if (promo.Length == 2)
        {
            Assert.True(menu.ReklamPanel.activeSelf && menu.adPlayer.enabled && !menu.oyunAudio.activeSelf);
            Assert.Equal(promo[0], menu.adPlayer.url);
            menu.goToStore();
            Assert.Equal(promo[1], Host.openedURL);
        }
        else Assert.True(menu.oyunAudio.activeSelf && !menu.ReklamAudio.activeSelf && !menu.ReklamPanel.activeSelf);
    }

    [Fact]
    public void Main_menu_buttons_lead_to_their_scenes_and_the_tutorial_on_first_launch()
    {
        var menu = Add<GirisEkraniCode>();
        Host.Frame();
        menu.StartButton();
        Host.Frame();
        // On first launch StartButton leads to the tutorial through GecisEkran and sets "ilkmi" to
        // 1, so the second menu below goes to LevelSelect instead.
        Assert.Equal(("GecisEkran", "tutorial", 1), (Application.loadedLevelName, GecisCode.level, PlayerPrefs.GetInt("ilkmi")));
        menu = Add<GirisEkraniCode>();
        Host.Frame();
        menu.StartButton();
        Assert.Equal("LevelSelect", GecisCode.level);
        foreach (var (button, scene) in new (Action, string)[] { (menu.SettingsButton, "Ayarlar"), (menu.NasilOynanir, "tutorial"), (menu.HakkındaButton, "hakkında") })
        {
            button();
            Host.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void Transition_loads_its_level_five_seconds_after_it_starts()
    {
        GecisCode.level = "LevelSelect";
        Add<GecisCode>();
        Host.Run(4.9f);
        // At 4.9 s the starting scene is still loaded; by 5.1 s the transition has loaded the
        // level named in GecisCode.level.
        Assert.Equal("GirisEkrani", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void Settings_slider_moves_within_its_ends_and_the_volume_follows_it()
    {
        Load("Ayarlar");
        var settings = Add<settingsCode>();
        (settings.sesSlider, settings.music) = (Add<Slider>(), Add<AudioSource>());
        Host.Frame();
        // With no saved "ses", the slider starts at 0.18; one PlusMusic step adds 0.01, and the
        // result is both saved and applied to the music.
        Assert.Equal(0.18f, settings.sesSlider.value);
        settings.PlusMusic();
        Host.Frame();
        Assert.Equal(0.19f, PlayerPrefs.GetFloat("ses"), 4);
        Assert.Equal(0.19f, settings.music.volume, 4);
        settings.sesSlider.value = 1;
        settings.PlusMusic();
        settings.MinusMusic();
        // Starting from 1, PlusMusic leaves the value at 1 and MinusMusic then gives 0.99, so the
        // top end holds. Starting from 0, MinusMusic stays at 0.
        Assert.Equal(0.99f, settings.sesSlider.value, 4);
        settings.sesSlider.value = 0;
        settings.MinusMusic();
        Assert.Equal(0, settings.sesSlider.value);
        settings.sesSlider.value = 0.5f;
        // A frame after the slider is set to 0.5, the saved volume is what a level's
        // AudioManagerCode applies to its music.
        Host.Frame();
        var level = Add<AudioManagerCode>();
        level.music = Add<AudioSource>();
        Host.Frame();
        Assert.Equal(0.5f, level.music.volume);
        settings.BackToMainMenu();
        Host.Frame();
        Assert.Equal("GirisEkrani", Application.loadedLevelName);
    }

    [Fact]
    public void About_goes_back_to_the_main_menu()
    {
        Load("hakkında");
        Add<HakkındaCode>().geri();
        Host.Frame();
        Assert.Equal("GirisEkrani", Application.loadedLevelName);
    }

    [Fact]
    public void Tutorial_shows_each_next_button_three_seconds_after_a_skip()
    {
        var t = Add<tutorialCode>();
        var pics = new[] { t.Pic1 = Go("Pic1"), t.Pic2 = Go("Pic2"), t.Pic3 = Go("Pic3"), t.Pic4 = Go("Pic4") };
        var next = new[] { t.gec1 = Go("gec1", active: false), t.gec2 = Go("gec2", active: false), t.gec3 = Go("gec3", active: false),
            t.gec4 = Go("gec4", active: false), t.gec5 = Go("gec5", active: false) };
        var skips = new Action[] { null, t.skip1, t.skip2, t.skip3, t.skip4 };
        // Step 0 has no skip, so the first next button must appear three seconds after the
        // tutorial starts. Each later skip hides the previous picture and restarts that
        // three-second wait.
        for (int i = 0; i < 5; i++)
        {
            skips[i]?.Invoke();
            if (i > 0) Assert.False(pics[i - 1].activeSelf);
            Host.Run(2.9f);
            Assert.False(next[i].activeSelf);
            Host.Run(0.2f);
            Assert.True(next[i].activeSelf);
        }
        t.skip5();
        Host.Frame();
        Assert.Equal(("GecisEkran", "1"), (Application.loadedLevelName, GecisCode.level));
    }

    [Fact]
    public void Level_select_opens_the_levels_reached_and_its_buttons_lead_to_them()
    {
        // Builds six maps and six buttons, each button with a child Text, then lets one frame run
        // so the selector can set them up.
        LevelSelector Build()
        {
            var s = Add<LevelSelector>();
            (s.maps, s.levelButtons) = (new GameObject[6], new Button[6]);
            for (int i = 0; i < 6; i++)
            {
                s.maps[i] = Go("map", active: false);
                s.levelButtons[i] = Add<Button>();
                Add<Text>().transform.parent = s.levelButtons[i].transform;
            }
            Host.Frame();
            return s;
        }
        var first = Build();
        Assert.True(first.maps[0].activeSelf && first.levelButtons[0].interactable && !first.levelButtons[1].interactable);
        PlayerPrefs.SetInt("levelReached", 3);
        var s = Build();
        for (int i = 0; i < 6; i++)
        {
            // With "levelReached" at 3, only map index 2 shows, and buttons 0 to 2 open. Locked
            // buttons read "?" while open ones keep a null text.
            Assert.Equal(i == 2, s.maps[i].activeSelf);
            Assert.Equal(i < 3, s.levelButtons[i].interactable);
            Assert.Equal(i < 3 ? null : "?", s.levelButtons[i].GetComponentInChildren<Text>().text);
        }
        var m = Add<LevelManager>();
        var buttons = new Action[] { m.iha, m.level2, m.level3, m.level4, m.level5, m.level6 };
        for (int i = 0; i < 6; i++)
        {
            buttons[i]();
            Host.Frame();
            // Button i leads through GecisEkran to level i+1.
            Assert.Equal(("GecisEkran", (i + 1).ToString()), (Application.loadedLevelName, GecisCode.level));
        }
        s.Geri();
        Host.Frame();
        Assert.Equal("GirisEkrani", Application.loadedLevelName);
    }

    [Fact]
    public void Level_one_switches_cameras_and_the_drone_orbits_the_map()
    {
        var level = Add<LevelCode>();
        (level.TPScam, level.Kanatcam, level.Talkbuble) = (Add<Camera>(), Add<Camera>(), Go("Talkbuble"));
        var change = Add<CameraChange>();
        (change.TPScam, change.IHAcam) = (Add<Camera>(), Add<Camera>());
        var drone = Add<Drone>();
        (drone.Map, drone.speedAround, drone.transform.position) = (Go("Map"), 90, new Vector3(10, 0, 0));
        Host.Run(1);
        // Starting at (10,0,0) and orbiting at 90 per second, one second is a quarter turn about
        // the origin, which ends near (0,0,-10).
        Assert.True(Vector3.Distance(new Vector3(0, 0, -10), drone.transform.position) < 0.01f);
        Assert.True(change.TPScam.enabled && !change.IHAcam.enabled);
        Host.Run(1.1f);
        Assert.True(!change.TPScam.enabled && change.IHAcam.enabled);
        foreach (var (until, tps) in new[] { (4.9f, true), (5.1f, false), (9.9f, false), (10.1f, true) })
        {
            // until is an absolute time, so only the gap from the current Time.time is run. The
            // third-person camera shows before 5 s and after 10 s, and Kanatcam shows in between.
            Host.Run(until - Time.time);
            Assert.Equal((tps, !tps), (level.TPScam.enabled, level.Kanatcam.enabled));
        }
        level.NextButton();
        Assert.False(level.Talkbuble.activeSelf);
        level.ChangeScene1();
        Host.Frame();
        Assert.Equal(("GecisEkran", "LevelSelect"), (Application.loadedLevelName, GecisCode.level));
    }

    [Theory]
    [InlineData(11, 17, "3")]
    [InlineData(12, 17, "4")]
    [InlineData(13, 27, "5")]
    [InlineData(14, 27, "6")]
    [InlineData(15, 47, "GirisEkrani")]
    public void Story_video_leads_on_when_it_ends(int index, float seconds, string next)
    {
        Load(index);
        // Time.timeScale is set to 0 so the final assert shows that the video script sets it back
        // to 1. The switch still comes at the given seconds even though the scale is 0.
        Time.timeScale = 0;
        Add<LevelsVideoCode>();
        Host.Run(seconds - 0.1f);
        Assert.Equal(index, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(("GecisEkran", next, 1f), (Application.loadedLevelName, GecisCode.level, Time.timeScale));
    }
}
