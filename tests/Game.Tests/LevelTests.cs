/*
 * xUnit tests of levels three to six and of the arrow and enemy-missile scripts, built as the
 * combat tests are: scene objects from World's helpers, script fields set by tuple, then timed
 * Host.Run steps whose bounds bracket when each event is expected. Several tests set the static
 * counters MaxCarEnter.MaxCarNumber, BuildingHealth.YokEdilenBinalar and
 * TerroristHealth.YokEdilenDusmanlar directly to reach a win. The tests that win a level then call
 * its go method and check, after one frame, which scene loads and what levelReached holds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
    [Fact]
    public void Level_three_cars_drive_the_waypoints_and_three_getting_in_lose_it()
    {
        Load(7);
        // Two points parented to Waypoints, at (0, 0, 100) and (100, 0, 100), form the road; the
        // MaxCarEnter gate sits on the second.
        var road = Go("Waypoints");
        At("point", "Untagged", 0, 0, 100, 0).transform.parent = road.transform;
        At("point", "Untagged", 100, 0, 100, 0).transform.parent = road.transform;
        road.AddComponent<Waypoints>();
        var car = Host.Prefab("Car");
        // Cars carry the BuildingHealth tag, the same one the runner at the end uses to be removed
        // by DestroyTerrorist.
        car.tag = "BuildingHealth";
        car.AddComponent<EnemyAI>();
        Col(car, 1);
        var enemy = Add<AudioSource>("Enemy").gameObject.AddComponent<Enemy>();
        (enemy.enemy_count, enemy.min_rocket_having_enemys, enemy.Car, enemy.CarSpawnPoint) = (3, 1, car, new List<GameObject> { Go("spawn") });
        // The rocket Enemy fires; one is expected in the scene by 21.1 s, with the Enemy audio
        // playing.
        enemy.missile = Host.Prefab("rocket").AddComponent<Rigidbody>();
        var level = Add<Level3Code>();
        (level.TalkBuble, level.Buttons, level.LevelEndPanel, level.DeadPanel) = Panels();
        var gate = At("MaxCarEnter", "Untagged", 100, 0, 100, 3, trigger: true).AddComponent<MaxCarEnter>();
        (gate.Deadanel, gate.levelendpanel) = (level.DeadPanel, level.LevelEndPanel);
        Host.Frame();
        // NextButton starts the level; no car may appear in the first 2.9 s.
        level.NextButton();
        Host.Run(2.9f);
        Assert.Null(GameObject.Find("Car(Clone)"));
        Host.Run(18.2f);
        Assert.True(GameObject.Find("rocket(Clone)") != null && enemy.GetComponent<AudioSource>().isPlaying);
        // No car has reached the gate by 21.1 s; by 29.1 s three have, which stops time and shows
        // DeadPanel.
        Assert.Equal(0, MaxCarEnter.MaxCarNumber);
        Host.Run(8);
        Assert.Equal((3, 0f, true), (MaxCarEnter.MaxCarNumber, Time.timeScale, level.DeadPanel.activeSelf));

        // Time is restarted for the last check, since the loss left it at 0.
        Time.timeScale = 1;
        At("DestroyTerrorist", "Untagged", 0, 50, 0, 1, trigger: true).AddComponent<DestroyTerrorist>();
        // A BuildingHealth-tagged object inside the DestroyTerrorist trigger must be gone within
        // 0.05 s.
        var runner = At("car", "BuildingHealth", 0, 50, 0, 1);
        Host.Run(0.05f);
        Assert.True(runner == null);
    }

    [Fact]
    public void Level_three_is_won_with_ten_kills_of_which_at_most_two_cars()
    {
        var level = Add<Level3Code>();
        (level.TalkBuble, level.Buttons, level.LevelEndPanel, level.DeadPanel) = Panels();
        Host.Frame();
        // Each row sets the counters and runs one frame: (2, 7) is only 9 kills and (3, 8) has
        // three cars, so only (2, 8) shows the end panel.
        foreach (var (cars, buildings) in new[] { (2, 7), (3, 8), (2, 8) })
        {
            (MaxCarEnter.MaxCarNumber, BuildingHealth.YokEdilenBinalar) = (cars, buildings);
            Host.Frame();
            Assert.Equal(cars == 2 && buildings == 8, level.LevelEndPanel.activeSelf);
        }
        // Winning level three records levelReached as 3.
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));
        var replay = Add<Level3Code>();
        (replay.TalkBuble, replay.Buttons, replay.LevelEndPanel, replay.DeadPanel) = Panels();
        Host.Frame();
        (MaxCarEnter.MaxCarNumber, BuildingHealth.YokEdilenBinalar) = (2, 8);
        KeepsLaterLevel(5);
        // level4Go on the first script loads Bolum2Video on the next frame.
        level.level4Go();
        Host.Frame();
        Assert.Equal("Bolum2Video", Application.loadedLevelName);
    }

    [Fact]
    public void Level_four_terrorists_walk_to_the_nearest_point_fire_and_die_and_ten_kills_win()
    {
        var level = Add<Level4Code>();
        (level.TalkBuble, level.Buttons, level.LevelEndPanel, level.DeadPanel) = Panels();
        // Two go points, one 10 away and one 50 away; the walker must choose the nearer one at
        // (10, 0, 0), where the damage area and SaveArea also sit.
        At("near", "TerroristGoPoint", 10, 0, 0, 1, trigger: true);
        At("far", "TerroristGoPoint", 0, 0, 50, 1, trigger: true);
        At("TerroristhouseHasarArea", "Untagged", 10, 0, 0, 1, trigger: true);
        var save = At("SaveArea", "Untagged", 10, 0, 0, 1, trigger: true).AddComponent<SaveArea>();
        (save.startHealth, save.HealthBar, save.DeadPanel, save.levelendpanel, save.Explos) = (3, Add<Image>(), Go("lost", active: false), Go("end", active: false), Host.Prefab("Explos"));
        var terrorist = Host.Prefab("terrorist");
        var way = terrorist.AddComponent<TerroristWay>();
        (way.homingMissile, way.animator, way.missileVelocity) = (terrorist.AddComponent<Rigidbody>(), terrorist.AddComponent<Animator>(), 10);
        var flash = Go("muzzleFlash");
        flash.transform.parent = terrorist.transform;
        terrorist.AddComponent<terrorist>().muzzleFlash = flash;
        terrorist.AddComponent<AudioSource>();
        (terrorist.AddComponent<TerroristHealth>().startHealth, terrorist.GetComponent<TerroristHealth>().HealthBar) = (100, Add<Image>());
        Col(terrorist, 0.5f);
        Host.Frame();
        level.NextButton();
        // A terrorist cloned at the origin must within 1.5 s be within 2 of the near point,
        // kinematic, with IsStop set, its muzzle flash on and its audio unmuted.
        var walker = Object.Instantiate(terrorist, Vector3.zero, Quaternion.identity);
        Host.Run(1.5f);
        Assert.True(Vector3.Distance(new Vector3(10, 0, 0), walker.transform.position) < 2 && walker.GetComponent<Rigidbody>().isKinematic);
        Assert.True(walker.GetComponent<Animator>().GetBool("IsStop") && walker.GetComponent<terrorist>().muzzleFlash.activeSelf && !walker.GetComponent<AudioSource>().mute);

        // Speed 0 on the prefab for the ten clones made next at z = -30, so they can be hit where
        // they stand.
        way.missileVelocity = 0;
        for (int i = 0; i < 10; i++) Object.Instantiate(terrorist, new Vector3(0, 0, -30), Quaternion.identity);
        // One missle1-tagged hit, then five machineGun-tagged ones, each a trigger of size 2 over
        // all ten clones and removed after 0.05 s; the kill counter must stay 0 until the sixth
        // has landed.
        for (int shot = 0; shot < 6; shot++)
        {
            Assert.Equal(0, TerroristHealth.YokEdilenDusmanlar);
            var hit = At("shot", shot == 0 ? "missle1" : "machineGun", 0, 0, -30, 2, trigger: true);
            Host.Run(0.05f);
            Object.Destroy(hit);
        }
        // One more frame lets Level4Code see 10 kills, show its end panel and record levelReached
        // 4.
        Host.Frame();
        Assert.True(TerroristHealth.YokEdilenDusmanlar == 10 && level.LevelEndPanel.activeSelf && PlayerPrefs.GetInt("levelReached") == 4);
        KeepsLaterLevel(6);

        // SaveArea, with health 3, sits in the terrorists' damage area: within 2.5 s it is
        // destroyed, its DeadPanel shows and time stops.
        Host.Run(2.5f);
        Assert.True(save.DeadPanel.activeSelf && Time.timeScale == 0 && save == null);
        // level5Go loads Bolum3Video.
        level.level5Go();
        Host.Frame();
        Assert.Equal("Bolum3Video", Application.loadedLevelName);
    }

    [Fact]
    public void Arrow_is_hidden_for_a_target_on_screen_and_points_from_the_edge_at_one_off_it()
    {
        // Camera.main, used in the check below, is the camera tagged MainCamera.
        Add<Camera>().tag = "MainCamera";
        var arrow = Add<Renderer>().gameObject.AddComponent<ShowError>();
        arrow.goTarget = Go("target");
        arrow.goTarget.transform.position = new Vector3(3, 0, 10);
        // A target at (3, 0, 10) is in view, so the arrow's renderer is switched off.
        Host.Frame();
        Assert.False(arrow.rend.enabled);
        // At (100, 0, 10) the target is far to the right: the arrow shows, turned to 270 about z,
        // on the right edge at viewport (1, 0.5) and 0.31 in front of the camera.
        arrow.goTarget.transform.position = new Vector3(100, 0, 10);
        Host.Frame();
        Assert.True(arrow.rend.enabled);
        Assert.Equal(270, arrow.transform.localEulerAngles.z, 2);
        var edge = Camera.main.WorldToViewportPoint(arrow.transform.position);
        Assert.True(Vector3.Distance(new Vector3(1, 0.5f, 0.31f), edge) < 0.001f, edge.ToString());
    }

    [Fact]
    public void Level_five_is_lost_when_the_soldier_dies_and_won_on_a_restart()
    {
        (Level5Code level, SyriaHealth soldier) Build(float startHealth)
        {
            // Build makes a level-five scene with a soldier of the given health inside the
            // SniperHasarArea trigger and starts it with NextButton.
            Add<AudioSource>("EnemyMainCode");
            At("SniperHasarArea", "SniperHasarArea", 0, 0, 0, 1, trigger: true);
            var level = Add<Level5Code>();
            (level.TalkBuble, level.Buttons, level.LevelEndPanel, level.DeadPanel) = Panels();
            level.audio = Go("audio");
            var soldier = At("soldier", "Untagged", 0, 0, 0, 0.5f).AddComponent<SyriaHealth>();
            (soldier.startHealth, soldier.HealthBar, soldier.DeadPanel, soldier.levelendpanel) = (startHealth, Add<Image>(), level.DeadPanel, level.LevelEndPanel);
            Host.Frame();
            level.NextButton();
            return (level, soldier);
        }
        // With health 1 the soldier dies between 1.9 and 2.1 s, which stops time and shows
        // DeadPanel.
        var lost = Build(1);
        Host.Run(1.9f);
        Assert.False(lost.level.DeadPanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(lost.level.DeadPanel.activeSelf && Time.timeScale == 0 && lost.soldier == null);

        // Index 9 is loaded and the scene rebuilt with health 10, so the soldier outlives the
        // checks that follow.
        Load(9);
        var (level, soldier) = Build(10);
        // EnemyBuild launches no EnemyMissle in the first 4.9 s but one by 14.1 s, with the
        // EnemyMainCode audio playing.
        Add<EnemyBuild>().EnemyMissle = Host.Prefab("EnemyMissle");
        Host.Run(4.9f);
        Assert.Null(GameObject.Find("EnemyMissle(Clone)"));
        Host.Run(9.2f);
        Assert.True(GameObject.Find("EnemyMissle(Clone)") != null && GameObject.Find("EnemyMainCode").GetComponent<AudioSource>().isPlaying);
        (TerroristHealth.YokEdilenDusmanlar, BuildingHealth.YokEdilenBinalar) = (3, 3);
        // Three terrorists and three buildings win the level on this frame: end panel up, audio
        // object off and levelReached 5.
        Host.Frame();
        Assert.True(level.LevelEndPanel.activeSelf && !level.audio.activeSelf && PlayerPrefs.GetInt("levelReached") == 5);
        KeepsLaterLevel(6);
        // After the win the soldier's health bar must not drop any further.
        var health = soldier.HealthBar.fillAmount;
        Host.Run(1);
        Assert.Equal(health, soldier.HealthBar.fillAmount);
        // level6Go loads Bolum4Video.
        level.level6Go();
        Host.Frame();
        Assert.Equal("Bolum4Video", Application.loadedLevelName);
    }

    [Fact]
    public void Enemy_missile_homes_on_the_nearest_target_and_flares_saver_and_taps_stop_them()
    {
        // The alarm plays so targetCreateFlares can be seen to stop it.
        Add<AudioSource>("EnemyMainCode").Play();
        Go("MissleInstanitePoint").transform.position = new Vector3(0, 5, 0);
        // Two targets, at 20 and 40 from the missile; the flares must spare the nearer one.
        var near = At("near", "target", 20, 0, 0, 1);
        At("far", "target", 0, 0, -40, 1);
        var missile = At("missile", "Untagged", 0, 0, 0, 0.5f).AddComponent<EnemyMissle>();
        (missile.homingMissile, missile.missileVelocity, missile.SmokePrefab) = (missile.gameObject.AddComponent<Rigidbody>(), 20, Add<ParticleSystem>());
        (missile.missileMod, missile.explosion, missile.Flares) = (Go("missileMod"), Host.Prefab("explosion"), Host.Prefab("Flares"));
        missile.Flares.tag = "Flares";
        // The flares' trigger of size 6, created at MissleInstanitePoint's height of 5, reaches
        // the missile at the origin.
        Col(missile.Flares, 6, trigger: true);
        Host.Frame();
        missile.targetCreateFlares();
        Assert.True(GameObject.Find("Flares(Clone)").transform.position.y == 5 && !missile.enemyMainCodeAudioSource.isPlaying);
        // Within 0.05 s the missile explodes on the flares; two seconds later the missile and its
        // missileMod are gone, near survives and the smoke emission rate is 0.
        Host.Run(0.05f);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Host.Run(2);
        Assert.True(missile == null && missile.missileMod == null && near != null && missile.SmokePrefab.emissionRate == 0);

        // The saver at y = 100 has one enemy missile 30 away and another 60 away; within 2 s it
        // and the nearer one are destroyed while the farther one remains.
        var incoming = At("incoming", "enemyMissle", 0, 100, 30, 0.5f);
        var other = At("other", "enemyMissle", 0, 100, -60, 0.5f);
        var saver = At("saver", "Untagged", 0, 100, 0, 0.5f, trigger: true).AddComponent<DroneSaver>();
        (saver.homingMissile, saver.missileVelocity, saver.SmokePrefab, saver.missileMod) = (saver.gameObject.AddComponent<Rigidbody>(), 20, Add<ParticleSystem>(), Go("saverMod"));
        Host.Run(2);
        Assert.True(saver == null && incoming == null && other != null);

        // Tapping the DestroyEnemyMissle object removes it by the next frame.
        var tapped = Add<DestroyEnemyMissle>();
        Host.Tap(tapped.gameObject);
        Host.Frame();
        Assert.True(tapped == null);
    }

    [Fact]
    public void Level_six_soldiers_die_in_the_damage_area_seven_lose_it_and_five_buildings_win_it()
    {
        // Build makes a level-six scene with a HasarArea trigger at the origin and starts it with
        // NextButton.
        Level6Code Build()
        {
            var level = Add<Level6Code>();
            (level.TalkBuble, level.Buttons, level.LevelEndPanel, level.DeadPanel) = Panels();
            level.HasarArea = At("HasarArea", "HasarArea", 0, 0, 0, 2, trigger: true);
            Host.Frame();
            level.NextButton();
            return level;
        }
        // The losing run uses seven soldiers of health 1.
        var lost = Build();
        Add<AudioSource>("EnemyMainCode");
        var soldier = Host.Prefab("soldier");
        soldier.tag = "turkishSoldier";
        (soldier.AddComponent<TurkishSoldier>().startHealth, soldier.GetComponent<TurkishSoldier>().HealthBar) = (1, Add<Image>());
        Col(soldier, 0.5f);
        var create = Add<CreateTurkishSoldier>();
        (create.enemy_count, create.Soldier, create.SoldierSpawnPoint) = (7, new List<GameObject> { soldier }, new List<GameObject> { Go("spawn") });
        var build = At("EnemyBuild", "Untagged", 0, 0, 0, 1, trigger: true).AddComponent<EnemyBuild>();
        (build.fireFlash, build.EnemyMissle) = (Go("fireFlash", active: false), Host.Prefab("EnemyMissle"));
        var fire = At("FireFlashOn", "Untagged", 0, 0, 0, 1, trigger: true).AddComponent<FireFlashOn>();
        fire.aud = Add<AudioSource>();
        At("SaveColl", "Untagged", 0, 0, 0, 1, trigger: true).AddComponent<SaveColl>();
        // SavedTurkish is static and may hold a count from earlier tests, so it is read first and
        // checked as a rise of one.
        int saved = SaveColl.SavedTurkish;
        // No soldier exists at 4.9 s; by 5.1 s one has come, EnemyBuild's flash is on and the
        // FireFlashOn audio is at volume 0.1.
        Host.Run(4.9f);
        Assert.Null(GameObject.Find("soldier(Clone)"));
        Host.Run(0.2f);
        Assert.True(build.fireFlash.activeSelf && fire.aud.volume == 0.1f && SaveColl.SavedTurkish == saved + 1);
        // Six soldiers are dead at 36.0 s and the seventh by 36.2 s, which loses the level:
        // DeadPanel shows and time stops.
        Host.Run(30.9f);
        Assert.Equal(6, TurkishSoldier.DeadTurkishSoldier);
        Host.Run(0.2f);
        Assert.Equal((7, true, 0f), (TurkishSoldier.DeadTurkishSoldier, lost.DeadPanel.activeSelf, Time.timeScale));

        // The winning run, loaded at index 10.
        Load(10);
        var level = Build();
        var home = At("SavedSoldier", "Untagged", 0, 50, 0, 1, trigger: true).AddComponent<SavedSoldier>();
        home.levelEndPanel = Go("levelEndPanel", active: false);
        // Six turkishSoldier objects dropped one at a time into SavedSoldier; its end panel may
        // show only with the sixth.
        for (int i = 1; i <= 6; i++)
        {
            At("soldier", "turkishSoldier", 0, 50, 0, 0.5f);
            Host.Run(0.05f);
            Assert.Equal(i == 6, home.levelEndPanel.activeSelf);
        }
        // Five buildings win: the end panel is up, HasarArea is off and no soldier object is left
        // to find.
        BuildingHealth.YokEdilenBinalar = 5;
        Host.Frame();
        Assert.True(level.LevelEndPanel.activeSelf && !level.HasarArea.activeSelf && GameObject.Find("soldier") == null);
        // levelReached is set to 5 so videoGo can be seen to raise it to 6 while loading the video
        // scene.
        PlayerPrefs.SetInt("levelReached", 5);
        level.videoGo();
        Host.Frame();
        Assert.Equal((6, "video"), (PlayerPrefs.GetInt("levelReached"), Application.loadedLevelName));
    }
}
