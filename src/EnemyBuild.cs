/*
 * Spawns a missile at this object's position and rotation after each random wait, playing the
 * sound from the scene object "EnemyMainCode". It turns on a flash while a "turkishSoldier"
 * collider stays in its trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBuild : MonoBehaviour {
    public GameObject EnemyMissle;
    public GameObject fireFlash;
    
    public AudioSource enemyMainCodeAudioSource;
	// Use this for initialization
	void Start () {
        
        enemyMainCodeAudioSource = GameObject.Find("EnemyMainCode").GetComponent<AudioSource>();

        StartCoroutine(Rocket());

    }
	
    void CreateRocket()
    {

        enemyMainCodeAudioSource.Play();
        Instantiate(EnemyMissle, transform.position, transform.rotation);


    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator Rocket()
    {
        // The int overload excludes the upper bound, so each wait is 5 to 14 whole seconds.
        int sec = Random.Range(5, 15);
        yield return new WaitForSeconds(sec);
        CreateRocket();
        StartCoroutine(Rocket());
    }

    void OnTriggerStay(Collider target)
    {
        if (target.gameObject.tag == "turkishSoldier")
        {
            fireFlash.SetActive(true);
        }   
    }   
}
