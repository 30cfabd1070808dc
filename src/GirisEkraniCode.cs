/*
 * Acts as the main menu: on start it restores normal time, reads the first-run and volume prefs,
 * then fetches a text file whose lines decide whether a video ad panel is shown. Buttons go to
 * settings, the tutorial or the about scene, or through the transition scene GecisEkran, which
 * reads GecisCode.level to know what to load next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Net;
using System.Net.Security;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;
using System;
using UnityEngine.Video;


public class GirisEkraniCode : MonoBehaviour
{

    public VideoPlayer adPlayer;

    public int ilkmi;
    public GameObject ReklamPanel;
    public GameObject ReklamAudio;
    public GameObject oyunAudio;
    public string adStoreLink = string.Empty;
    private static bool TrustCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate x509Certificate, System.Security.Cryptography.X509Certificates.X509Chain x509Chain, SslPolicyErrors sslPolicyErrors)
    {
        // A server certificate is accepted only when there are no policy errors.
        return sslPolicyErrors == SslPolicyErrors.None;
    }
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        ilkmi = PlayerPrefs.GetInt("ilkmi");

        // The default volume of 0.1 is written back so later scenes that read ses find a value.
        float ses = PlayerPrefs.GetFloat("ses", 0.1f);
        PlayerPrefs.SetFloat("ses", ses);
        print("ses" + ses);
        StartCoroutine(GetText());


    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator GetText()
    {

        ServicePointManager.ServerCertificateValidationCallback = TrustCertificate; UnityWebRequest www = UnityWebRequest.Get("https://www.studio.example/newgame");
        yield return www.SendWebRequest();

        // Any network or HTTP failure closes the ad panel and turns the game audio on.
        if (www.isNetworkError || www.isHttpError)
        {
            //error
            print("Error" + www.error);
            ReklamKapat();
        }
        else
        {

            string[] adparams = www.downloadHandler.text.Split('\n');

            if (adparams[0] == "0")
            {
                ReklamAudio.SetActive(false);
                oyunAudio.SetActive(true);



            }
            else
            {
                 adStoreLink = adparams[1];
                adPlayer.url = adparams[0];
                ReklamPanel.SetActive(true);
                adPlayer.enabled = true;
            }

        }
    }



    public void StartButton()
    {
        // ilkmi 0 means no earlier start was saved; the first start goes to the tutorial and
        // stores 1 so that later starts go to level select.
        if (ilkmi == 0)
        {
            GecisCode.level = "tutorial";
            Application.LoadLevel("GecisEkran");
            ilkmi = 1;
            PlayerPrefs.SetInt("ilkmi", ilkmi);
        }
        else
        {
            GecisCode.level = "LevelSelect";
            Application.LoadLevel("GecisEkran");
        }

    }
    public void SettingsButton()
    {

        Application.LoadLevel("Ayarlar");
    }
    public void NasilOynanir()
    {
        Application.LoadLevel("tutorial");

    }

    public void HakkındaButton()
    {
        Application.LoadLevel("hakkında");

    }
    public void ReklamKapat()
    {
        ReklamPanel.SetActive(false);
        ReklamAudio.SetActive(false);
        oyunAudio.SetActive(true);
    }
    public void goToStore()
    {

        Application.OpenURL(adStoreLink);
    }
}
