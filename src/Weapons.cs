/*
 * Runs a drone's two weapons and its pause menu from UI button callbacks. The big bomb spends
 * charge held in a slider, and a coroutine that restarts itself refills that charge every half
 * second. The machine gun fires from Update while the fire button is held, spacing its shots by
 * time. When its slider ammo runs low, it locks and refills once per second. Selecting a weapon
 * swaps aim overlays, fire buttons and the camera's field of view. Pause stops time and the other
 * panel actions restore it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Weapons : MonoBehaviour
{
    //silahlar start ede erişimler
    public GameObject Missle1; public GameObject MachineGunBullet; public GameObject Missle3; public GameObject FireEffect; public GameObject MissleinstanitePoint;
    public GameObject Missle1clone, MachineGunBulletClone, Missle3clone, CloneFireEffect;

    public bool atesle = true;
    public Button ButtonMisle2, ButtonMisle3;
    public float msBetweenShots = 100f;         //dakikada 600-1200 atış yapıyor 
    public float muzzleVelocity = 35;			//topogundan cıkma hızı
    public AudioClip[] Sesler;

    static public int index = 0;

    public GameObject MachineGunAim, BigBombAim, FireB1, FireB2;
    /// <summary>
    /// Set to 1 while the fire button is held and read every frame by Update.
    /// </summary>
    public int basildi = 0;
    public Transform muzzle;					//topogun
    public MachineGunCode projectile;			//muzzle hızı v:35 top hızı
    public Slider Part1Bb, Part1Mg;				//bigbomb ve machinegun mermi sayacı
    float nextShotTime;
    public bool MachineGunLock = false;			//machinegun boşaltmadan ateş input kontrol lock
    public GameObject Flares;
    public Camera ihaCamera;

    public Text speed, alt, camMag;					//HUD Speed and Alt and Camera Mag Ratio(zoom)
    public AudioSource enemyMainCodeAudioSource;
    public GameObject muzzleFlash;

    //PAUSE
    public GameObject PausePanel;
    public static bool durdur;
    public GameObject Reload;

    //START
    void Start()
    {
        durdur = false;                         //static: pause menüsünden çıkılan levelden kalmasın
        // Starts the bomb-charge refill loop, which runs for the life of this object.
        StartCoroutine(freeze());
        MissleinstanitePoint = GameObject.Find("MissleInstanitePoint");
        enemyMainCodeAudioSource = GameObject.Find("EnemyMainCode").GetComponent<AudioSource>();

        //HUD DEFALUT
        camMag.text = "8.7x";
        // 50 is the full magazine, the same level at which Sogut ends a reload.
        Part1Mg.value = 50;
        ihaCamera.fieldOfView = 25;
    }

    //UPDATE
    void Update()
    {
        if (basildi == 1)
        {
            MachineGun();
        }
    }

    //COROTIN SİLAH DURUM GÜNCELLEME
    public IEnumerator freeze()
    {
        // WaitForSeconds uses scaled time, so refilling stops while paused.
        yield return new WaitForSeconds(0.5f);
        if (Part1Bb.value < 1)
        {
            // Adding 0.05 every 0.5 s takes an empty charge to 1 in 10 s, and wins back one 0.3
            // shot in 3 s.
            Part1Bb.value += 0.05f;
        }
        // Each pass launches the next and then ends, so only one refill loop is running at a time.
        StartCoroutine(freeze());
    }

    //FIREBUTTON1 EKRANDA BIG BOMB BUTONU
    public void FireButton1()
    {
        BigBomb();
    }

    //FIRE BUTTON2 DOWN
    public void FireButton2Down()
    {
        basildi = 1;
        if (MachineGunLock == false)
            muzzleFlash.SetActive(true);
    }

    //FIRE BUTTON2 UP
    public void FireButton2Up()
    {
        basildi = 0;
        muzzleFlash.SetActive(false);
    }

    //BIG BOMB
    public void BigBombButton()
    {
        camMag.text = "8.7x";
        MachineGunAim.SetActive(false);
        BigBombAim.SetActive(true);
        FireB1.SetActive(true); FireB2.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(Sesler[2]);
        ihaCamera.fieldOfView = 25;
    }

    //MACHINE GUN
    public void MachineGunSelectButton()
    {
        camMag.text = "2.5x";
        BigBombAim.SetActive(false);
        MachineGunAim.SetActive(true);
        FireB1.SetActive(false); FireB2.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(Sesler[2]);
        ihaCamera.fieldOfView = 10;
    }

    //BIG BOMB ATIŞ
    void BigBomb()
    {
        // One shot needs at least its 0.3 cost. From 0.95, three shots fit, leaving 0.65, 0.35 and
        // 0.05.
        if (Part1Bb.value >= 0.3f || Part1Bb.value >= 0.6f || Part1Bb.value >= 0.8f)
        {
            if (atesle == true)
            {
                Missle1clone = Instantiate(Missle1,
                    MissleinstanitePoint.transform.position,
                    MissleinstanitePoint.transform.rotation);
                Destroy(Missle1clone,10);
                GetComponent<AudioSource>().PlayOneShot(Sesler[1]);
                Part1Bb.value -= 0.3f;
                atesle = false;
                // Blocks another bomb until AtesleDuzelt clears the flag half a second later.
                Invoke("AtesleDuzelt", 0.5f);
            }
        }
    }

    void AtesleDuzelt()
    {
        atesle = true;
    }

    //MACHINE GUN ATIŞ
    void MachineGun()
    {
        if (MachineGunLock == false && Time.time > nextShotTime)
        {
            // Time.time is in seconds, so 100 ms becomes a gap of 0.1 s, at most ten shots a
            // second.
            nextShotTime = Time.time + msBetweenShots / 1000;
            MachineGunCode newProjectile = Instantiate(projectile, muzzle.position, muzzle.rotation);
            GetComponent<AudioSource>().PlayOneShot(Sesler[0]);
            newProjectile.SetSpeed(muzzleVelocity);
            Part1Mg.value -= 1;
            // At 3 rounds, this shot leaves 2 and starts the reload.
            if (Part1Mg.value < 3)
            {
                muzzleFlash.SetActive(false);
                Sogut();
            }
        }
    }

    /// <summary>
    /// Reload loop that calls itself through Invoke. From 2, the value climbs to 12, 22, 32, 42 and
    /// then 52 or the slider's maximum. The next call, five seconds in, unlocks the gun.
    /// </summary>
    void Sogut()
    {
        if (Part1Mg.value < 50f)
        {
            Part1Mg.value = Part1Mg.value + 10;
            Invoke("Sogut", 1);
            // While locked, MachineGun fires nothing and FireButton2Down shows no flash.
            MachineGunLock = true;
            Reload.SetActive(true);
        }
        else
        {
            MachineGunLock = false;
            Reload.SetActive(false);
        }
    }

    //paneli ayarla
    public void Pause()
    {
        // A time scale of 0 freezes Time.time, the refill coroutine and pending Invoke calls.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        durdur = true;
    }

    //panelde devam butonu 
    public void Devam()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        durdur = false;
    }

    //panelde ana menü
    public void AnaMenu()
    {
        // The time scale is global, so it must be reset before loading a scene, or the new scene
        // would start frozen.
        Time.timeScale = 1;
        GecisCode.level = "GirisEkrani";
        Application.LoadLevel("GecisEkran");
    }

    //panelde cıkıs
    public void Cikis()
    {
        Application.Quit();
    }

    //panelde yeniden baslat
    public void YenidenBaslat()
    {
        Time.timeScale = 1;
        // Reloads the current scene; Start then clears the static pause flag.
        Application.LoadLevel(Application.loadedLevel);

    }
}
