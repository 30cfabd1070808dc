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
       
     

        StartCoroutine(Example());






    }
    void CreateEnemy()
    {
        Timer -= Time.deltaTime;

        if (Timer <= 0)
        {
            Timer = 5f;
        }

    }

    IEnumerator Example()
    {


        for (int i = 0; i < enemy_count; i++)
        {

            // Waits before every spawn, so the first soldier appears after 5 seconds and the last
            // after enemy_count times 5.
            yield return new WaitForSeconds(5f);


            // Integer Range excludes the upper bound, so indices stay valid; an empty list makes
            // the indexing below throw.
            int x = Random.Range(0, SoldierSpawnPoint.Count);
            int y = Random.Range(0, Soldier.Count);



            CloneSoldier = Instantiate(Soldier[y], SoldierSpawnPoint[x].transform.position, SoldierSpawnPoint[x].transform.rotation);






        }




    }
    
}
