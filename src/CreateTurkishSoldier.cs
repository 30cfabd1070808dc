/*
 * Spawns enemy_count soldiers, one every five seconds. Each is a random prefab from Soldier,
 * placed at a random point from SoldierSpawnPoint, and the coroutine started in Start drives the
 * whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreateTurkishSoldier : MonoBehaviour
{

    public int enemy_count;

    public GameObject CloneSoldier;

    public float Timer=5f;

    public List<int> index = new List<int>();

    public List<GameObject> Soldier = new List<GameObject>();
   

    public List<GameObject> SoldierSpawnPoint = new List<GameObject>();

    

    // Start is called before the first frame update
    void Start()
    {
       
     

        StartCoroutine(SpawnSoldiers());






    }
    void CreateEnemy()
    {
        Timer -= Time.deltaTime;

        if (Timer <= 0)
        {
            Timer = 5f;
        }

    }

    IEnumerator SpawnSoldiers()
    {


        for (int i = 0; i < enemy_count; i++)
        {

            // The wait comes before each spawn, so the first soldier appears after 5 seconds.
            yield return new WaitForSeconds(5f);


            // Integer Random.Range excludes its upper bound, so indices stay inside the lists;
            // both lists must be non-empty or the indexing throws.
            int spawnIndex = Random.Range(0, SoldierSpawnPoint.Count);
            int soldierIndex = Random.Range(0, Soldier.Count);



            CloneSoldier = Instantiate(Soldier[soldierIndex], SoldierSpawnPoint[spawnIndex].transform.position, SoldierSpawnPoint[spawnIndex].transform.rotation);






        }




    }
    
}
