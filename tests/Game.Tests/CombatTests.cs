using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : World
{
    /// <summary>The Weapons object of a level, with what its Start looks up and a Missle1 prefab that
    /// accelerates forward and explodes on a collision.</summary>
    static Weapons Arm()
    {
        // Made before Weapons is added, because the summary says its Start looks these objects up;
        // the names must match exactly.
        Go("MissleInstanitePoint");
        Add<AudioSource>("EnemyMainCode");
        var w = Add<AudioSource>("Weapons").gameObject.AddComponent<Weapons>();
        (w.Sesler, w.Part1Bb, w.Part1Mg, w.camMag, w.ihaCamera) = (new AudioClip[3], Add<Slider>(), Add<Slider>(), Add<Text>(), Add<Camera>());
        // Raising the maximum lets the machine-gun slider hold 50; left at 1, the stub Slider's
        // clamp would cap every later value at 1, and the checks for 12, 42 and 50 could not pass.
        w.Part1Mg.maxValue = 50;
        (w.MachineGunAim, w.BigBombAim, w.FireB1, w.FireB2) = (Go("MachineGunAim"), Go("BigBombAim"), Go("FireB1"), Go("FireB2"));
        (w.muzzleFlash, w.Reload, w.PausePanel, w.muzzle) = (Go("muzzleFlash"), Go("Reload", active: false), Go("PausePanel", active: false), Go("muzzle").transform);
        // The tagged prefab is what FireButton1 clones; the tag counts below expect to find only
        // fired missiles.
        w.Missle1 = Host.Prefab("Missle1");
        w.Missle1.tag = "missle1";
        var missile = w.Missle1.AddComponent<Missle1Code>();
        (missile.thrust, missile.Sesler, missile.Explosion1) = (100, new AudioClip[1], Host.Prefab("Explosion1"));
        w.Missle1.AddComponent<Rigidbody>();
        Col(w.Missle1, 0.5f);
        var bullet = Host.Prefab("MachineGunBullet");
        bullet.tag = "machineGun";
        w.projectile = bullet.AddComponent<MachineGunCode>();
        Host.Frame();
        return w;
    }

    [Fact]
    public void Weapons_switch_aims_and_fire_within_their_ammunition()
    {
        var w = Arm();
        // Selecting the machine gun must show 2.5x with a field of view of 10, and the bomb button
        // 8.7x with 25; each choice turns on its own aim and the other weapon's fire button.
        w.MachineGunSelectButton();
        Assert.Equal(("2.5x", 10f), (w.camMag.text, w.ihaCamera.fieldOfView));
        Assert.True(w.MachineGunAim.activeSelf && !w.BigBombAim.activeSelf && !w.FireB1.activeSelf && w.FireB2.activeSelf);
        w.BigBombButton();
        Assert.Equal(("8.7x", 25f), (w.camMag.text, w.ihaCamera.fieldOfView));
        Assert.True(!w.MachineGunAim.activeSelf && w.BigBombAim.activeSelf && w.FireB1.activeSelf && !w.FireB2.activeSelf);

        // From 0.5, one second of running is expected to give 0.6, a refill of 0.1 per second.
        w.Part1Bb.value = 0.5f;
        Host.Run(1);
        Assert.Equal(0.6f, w.Part1Bb.value, 4);
        // Two presses at once give a single missile and drop the slider from 0.6 to 0.3, so the
        // second press fires nothing.
        w.FireButton1();
        w.FireButton1();
        Assert.Single(GameObject.FindGameObjectsWithTag("missle1"));
        Assert.Equal(0.3f, w.Part1Bb.value, 4);
        // After 0.55 s a further press fires a second missile; after another 0.55 s a press fires
        // none, so the count stays at 2.
        Host.Run(0.55f);
        w.FireButton1();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("missle1").Length);
        Host.Run(0.55f);
        w.FireButton1();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("missle1").Length);

        // Holding fire for 0.25 s from a value of 5 is expected to fire three bullets, then lock
        // the gun with Reload shown and the muzzle flash off.
        w.Part1Mg.value = 5;
        w.FireButton2Down();
        Host.Run(0.25f);
        w.FireButton2Up();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("machineGun").Length);
        Assert.True(w.MachineGunLock && w.Reload.activeSelf && !w.muzzleFlash.activeSelf);
        Assert.Equal(12, w.Part1Mg.value);
        // While locked the value climbs from 12 to 42 in 3.9 s; 1.2 s more fills it to the maximum
        // of 50 and clears both the lock and Reload.
        Host.Run(3.9f);
        Assert.True(w.MachineGunLock);
        Assert.Equal(42, w.Part1Mg.value);
        Host.Run(1.2f);
        Assert.True(!w.MachineGunLock && !w.Reload.activeSelf);
        Assert.Equal(50, w.Part1Mg.value);
    }

    [Fact]
    public void Pause_menu_stops_time_and_resumes_restarts_leaves_and_quits()
    {
        // Loading build index 6 first lets the restart check confirm that YenidenBaslat reloads
        // that same index.
        Load(6);
        var w = Arm();
        w.Pause();
        // Pausing sets timeScale to 0, shows PausePanel and sets the static Weapons.durdur; Devam
        // undoes all three.
        Assert.Equal((0f, true, true), (Time.timeScale, w.PausePanel.activeSelf, Weapons.durdur));
        w.Devam();
        Assert.Equal((1f, false, false), (Time.timeScale, w.PausePanel.activeSelf, Weapons.durdur));
        w.Pause();
        // The reload takes effect on the next Host.Frame; after it, w compares equal to null
        // because the old scene's objects are destroyed, and timeScale is back at 1.
        w.YenidenBaslat();
        Host.Frame();
        Assert.True(Application.loadedLevel == 6 && w == null && Time.timeScale == 1);
        // A fresh Weapons after the reload is expected to see durdur cleared, although the game
        // was paused when it restarted.
        w = Arm();
        Assert.False(Weapons.durdur);
        w.Pause();
        // AnaMenu loads the GecisEkran scene with GecisCode.level set to GirisEkrani and timeScale
        // restored to 1.
        w.AnaMenu();
        Host.Frame();
        Assert.Equal(("GecisEkran", "GirisEkrani", 1f), (Application.loadedLevelName, GecisCode.level, Time.timeScale));
        w.Cikis();
        Assert.True(Host.quit);
        // durdur is static and carries into other tests, such as the slow-motion one, so it is
        // cleared before this test ends.
        Weapons.durdur = false;
    }

    [Fact]
    public void Missile_accelerates_and_shots_explode_on_a_collision()
    {
        var w = Arm();
        var wall = At("wall", "Untagged", 30, 0, 0, 1);
        // A yaw of 90 degrees turns the missile's forward axis to +x, toward the wall at x = 30.
        var missile = Object.Instantiate(w.Missle1, Vector3.zero, Quaternion.Euler(0, 90, 0));
        Host.Run(0.3f);
        // Velocity is sampled at 0.3 s and 0.4 s; its x part must be positive and growing, which
        // shows thrust is still being added.
        var speed = missile.GetComponent<Rigidbody>().velocity;
        Host.Run(0.1f);
        Assert.True(speed.x > 0 && missile.GetComponent<Rigidbody>().velocity.x > speed.x);
        // By 0.9 s the missile has reached the wall: it is destroyed and the Weapons audio source
        // is playing.
        Host.Run(0.5f);
        Assert.True(missile == null && w.GetComponent<AudioSource>().isPlaying);
        // The explosion clone is still there 4.7 s after it was found and gone 0.3 s after that.
        var explosion = GameObject.Find("Explosion1(Clone)");
        Host.Run(4.7f);
        Assert.True(explosion != null);
        Host.Run(0.3f);
        Assert.True(explosion == null);

        var bullet = Add<MachineGunCode>("bullet");
        bullet.MachineGunExplosion = Host.Prefab("MachineGunExplosion");
        Col(bullet.gameObject, 0.1f);
        var lost = Object.Instantiate(bullet.gameObject, Vector3.up, Quaternion.Euler(0, 180, 0));
        // Only the scene bullet gets a speed: 20 units a second for 0.5 s moves it from the origin
        // to (0, 0, 10), while the clone at y = 1, turned 180 degrees, must still exist.
        bullet.SetSpeed(20);
        Host.Run(0.5f);
        Assert.True(bullet != null && lost != null && Vector3.Distance(new Vector3(0, 0, 10), bullet.transform.position) < 0.01f);
        // At 20 units a second the next 0.2 s carries the bullet 4 units, from z = 10 to 14, past
        // the wall now at z = 12, so it hits, is destroyed and leaves a MachineGunExplosion clone.
        wall.transform.position = new Vector3(0, 0, 12);
        Host.Run(0.2f);
        Assert.True(bullet == null && GameObject.Find("MachineGunExplosion(Clone)") != null);
        // The clone that never hit anything is expected to be gone 2.4 s later.
        Host.Run(2.4f);
        Assert.True(lost == null);
    }

    [Fact]
    public void Level_two_is_won_with_missiles_on_five_buildings_and_then_the_apo_building()
    {
        var w = Arm();
        var level = Add<Level2Code>();
        var apo = Add<ApoCode>("Apo");
        (apo.startHealth, apo.HealthBar, apo.ihaCam, apo.MissleCam, apo.Explos) = (30, Add<Image>(), Add<Camera>(), Add<Camera>(), Host.Prefab("Explos"));
        (apo.ApoAnimMissle, apo.Sesler, apo.Black, apo.Aims) = (Add<Animation>().gameObject, new AudioClip[2], Go("Black", active: false), Go("Aims"));
        (level.TalkBuble, level.Buttons, level.LevelEndPanel, _) = Panels();
        level.apoBuild = apo.gameObject;
        // Six buildings share the spot at z = 30, each with a trigger collider of size 2 and a
        // solid one of size 1; the first five carry BuildingHealth of 60 and the sixth is Apo,
        // which stays switched off until the five are down.
        for (int i = 0; i < 6; i++)
        {
            var building = i < 5 ? Add<BuildingHealth>().gameObject : apo.gameObject;
            if (building.GetComponent<BuildingHealth>() is BuildingHealth b) (b.startHealth, b.HealthBar, b.Explos) = (60, Add<Image>(), apo.Explos);
            building.transform.position = new Vector3(0, 0, 30);
            Col(building, 2, trigger: true);
            Col(building, 1);
        }
        apo.gameObject.SetActive(false);
        At("terrorist(Clone)", "Untagged", 0, 0, 30, 0.5f, trigger: true);
        Host.Frame();
        // Level2Code stops time at its start while the talk bubble is up; NextButton hides the
        // bubble.
        Assert.Equal(0, Time.timeScale);
        level.NextButton();
        Assert.False(level.TalkBuble.activeSelf);
        // A full bomb slider, so the first press has charge to fire.
        w.Part1Bb.value = 1;
        // Four shots one second apart: the first is expected to destroy all five buildings and
        // bring up Apo, and Black shows from the third shot on.
        for (int shot = 0; shot < 4; shot++)
        {
            w.FireButton1();
            Host.Run(1);
            if (shot == 0) Assert.True(BuildingHealth.YokEdilenBinalar == 5 && apo.gameObject.activeSelf);
            Assert.Equal(shot >= 2, apo.Black.activeSelf);
        }
        // After the fourth shot the missile camera and Apo animation run and the aims are hidden;
        // the end panel follows between 4 and 5 s later, once Apo is gone, with levelReached at 2.
        Assert.True(apo.MissleCam.enabled && apo.ApoAnimMissle.GetComponent<Animation>().isPlaying && !apo.Aims.activeSelf);
        Host.Run(4);
        Assert.False(level.LevelEndPanel.activeSelf);
        Host.Run(1);
        Assert.True(level.LevelEndPanel.activeSelf && !level.Buttons.activeSelf && apo == null);
        // Six destroyed buildings: the five plus Apo.
        Assert.Equal((6, 2), (BuildingHealth.YokEdilenBinalar, PlayerPrefs.GetInt("levelReached")));
        KeepsLaterLevel(5);
        // Level3Go is expected to load Bolum1Video on the next frame.
        level.Level3Go();
        Host.Frame();
        Assert.Equal("Bolum1Video", Application.loadedLevelName);
    }

    /// <summary>The drone's hull with what its Start looks up, and an alarm playing.</summary>
    static DroneBoxCollider Hull()
    {
        // The alarm plays so the hit test can check that a hit stops it.
        Add<AudioSource>("EnemyMainCode").Play();
        Add<Animation>("IHAcamera");
        Add<Animation>("BlackDead");
        var d = Add<AudioSource>("Drone").gameObject.AddComponent<DroneBoxCollider>();
        (d.Broke1, d.Broke2, d.RedFrame, d.deadPanel) = (Go("Broke1", active: false), Go("Broke2", active: false), Go("RedFrame", active: false), Go("deadPanel", active: false));
        (d.Sesler, d.SmallExplosion) = (new AudioClip[1], Host.Prefab("SmallExplosion"));
        // The drone's trigger collider is what the enemy missiles below touch.
        Col(d.gameObject, 1, trigger: true);
        Host.Frame();
        return d;
    }

    [Fact]
    public void Drone_hull_breaks_in_stages_and_falls_at_the_third_missile()
    {
        // Build index 8 is loaded so Restart can be checked to reload it.
        Load(8);
        var d = Hull();
        // Each enemyMissle-tagged object placed on the drone is destroyed on contact and takes 34
        // health: 66, 32, then -2 after the third.
        for (int hit = 1; hit <= 3; hit++)
        {
            var missile = At("enemyMissle", "enemyMissle", 0, 0, 0, 0.5f);
            Host.Run(0.05f);
            Assert.True(missile == null && !d.enemyMainCodeAudioSource.isPlaying);
            Assert.Equal(100 - 34 * hit, d.Health);
            // Broke1 shows only after the first hit and Broke2 from the second on; RedFrame stays
            // on.
            Assert.Equal((hit == 1, hit >= 2, true), (d.Broke1.activeSelf, d.Broke2.activeSelf, d.RedFrame.activeSelf));
        }
        // At the third hit BlackDead shows and the camera and BlackDead animations start; the dead
        // panel appears between 4.2 and 4.3 s later, by which time the camera animation has
        // stopped.
        Assert.True(d.BlackDead.activeSelf && d.ihaCam.GetComponent<Animation>().isPlaying && d.BlackDead.GetComponent<Animation>().isPlaying);
        Host.Run(4.2f);
        Assert.False(d.deadPanel.activeSelf);
        Host.Run(0.1f);
        Assert.True(d.deadPanel.activeSelf && !d.ihaCam.GetComponent<Animation>().isPlaying);
        d.Restart();
        Host.Frame();
        Assert.True(Application.loadedLevel == 8 && d == null);
        // Time is stopped first so Menu can be seen to restore timeScale to 1 when it loads
        // GirisEkrani.
        Time.timeScale = 0;
        d.Menu();
        Host.Frame();
        Assert.Equal(("GirisEkrani", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Theory]
    [InlineData(10, 6, "video")]
    [InlineData(9, 5, "Bolum4Video")]
    [InlineData(7, 3, "Bolum2Video")]
    [InlineData(6, 4, "Bolum3Video")]
    public void Rewarded_ad_skips_on_to_the_video_that_the_build_index_gives(int index, int reached, string video)
    {
        Load(index);
        Hull().SkipTolevel5();
        // SkipTolevel5 changes neither the scene nor the index at once; the new scene and
        // levelReached are checked after one frame.
        Assert.Equal(index, Application.loadedLevel);
        Host.Frame();
        Assert.Equal((reached, video), (PlayerPrefs.GetInt("levelReached"), Application.loadedLevelName));
    }

    [Fact]
    public void Slow_motion_on_an_enemy_missile_wears_off_in_five_seconds_but_not_while_paused()
    {
        // A SlowMotion trigger of size 5 with an enemy missile placed inside it.
        Col(Add<SlowMotion>().gameObject, 5, trigger: true);
        At("enemyMissle", "enemyMissle", 0, 0, 0, 0.5f);
        // Within 0.05 s timeScale drops below 0.06; it is still below 1 at 4.55 s and exactly 1 at
        // 5.05 s.
        Host.Run(0.05f);
        Assert.True(Time.timeScale < 0.06f);
        Host.Run(4.5f);
        Assert.True(Time.timeScale < 1);
        Host.Run(0.5f);
        Assert.Equal(1, Time.timeScale);
        // With the pause flag set and time stopped, a second of running must leave timeScale at 0,
        // so the recovery does not undo a pause; durdur is static and is cleared afterwards.
        Weapons.durdur = true;
        Time.timeScale = 0;
        Host.Run(1);
        Assert.Equal(0, Time.timeScale);
        Weapons.durdur = false;
    }

    [Fact]
    public void Camera_turns_with_a_touch_drag_and_with_the_joystick()
    {
        var drag = Add<CameraMove>();
        drag.ihaCam = Add<Camera>();
        // The touch moves 192 px right and 108 px up from (960, 540).
        var moved = new Vector2(960 + 192, 540 + 108);
        Host.SetTouches(new Touch { position = new Vector2(960, 540), phase = TouchPhase.Began });
        Host.Frame();
        Host.SetTouches(new Touch { position = moved, phase = TouchPhase.Moved });
        // After 10/64 s of that drag the camera is expected at Euler angles (356, 4, 0), where 356
        // is -4 degrees in the 0 to 360 range that eulerAngles returns.
        Host.Run(10 / 64f);
        var turned = drag.ihaCam.transform.rotation.eulerAngles;
        Assert.True(Vector3.Distance(new Vector3(356, 4, 0), turned) < 0.01f, turned.ToString());
        // Once the touch has ended, half a second more must not turn the camera.
        Host.SetTouches(new Touch { position = moved, phase = TouchPhase.Ended });
        Host.Run(0.5f);
        Assert.Equal(turned, drag.ihaCam.transform.rotation.eulerAngles);
        Host.SetTouches();

        var pad = Add<VirtualJoystick>("BGjoystick");
        pad.transform.position = new Vector3(100, 100, 0);
        var camera = Add<CameraRotation>("IHAcamera").transform;
        Host.Frame();
        // The press at (150, 100) and drag to (300, 100) lie straight right of the pad at (100,
        // 100), so the axes read (1, 0); the drag 200 px out still gives no more than 1.
        Host.PointerDown(pad.gameObject, new Vector2(150, 100));
        Host.Drag(pad.gameObject, new Vector2(300, 100));
        Assert.Equal((1f, 0f), (pad.Horizontal(), pad.Vertical()));
        // One second at full right turns IHAcamera to 32 degrees about z, and after release it
        // stays there.
        Host.Run(1);
        Assert.True(Vector3.Distance(new Vector3(0, 0, 32), camera.rotation.eulerAngles) < 0.01f, camera.rotation.eulerAngles.ToString());
        Host.PointerUp(pad.gameObject, new Vector2(300, 100));
        Host.Run(0.5f);
        Assert.True(Vector3.Distance(new Vector3(0, 0, 32), camera.rotation.eulerAngles) < 0.01f);
    }
}
