/*
 * Spawns enemy_count cars one at a time, Timer seconds apart, at random spawn points. In Start it
 * picks some spawn numbers whose cars fire a missile after a random delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Enemy : MonoBehaviour
{

    public int min_rocket_having_enemys;
    public int HaveRocket;
    public int enemy_count;
    public GameObject Car;
    public Rigidbody missile;
    public GameObject RocketSpawnPoint;
    public List<int> index = new List<int>();
    public float Timer = 5f;
    public GameObject CloneCar;
    public List<GameObject> CarSpawnPoint = new List<GameObject>();
  

    void Start()
    {

     if(Application.loadedLevel == 7)
        {
            // Scene index 7 uses 3-second gaps instead of the default 5.
            Timer = 3;
            print("Timerrrrrrr:   "+Timer);
        }
        // Integer Range excludes its upper bound, so min 1 and enemy_count 10 give 1 to 4 rocket
        // cars.
        HaveRocket = Random.Range(min_rocket_having_enemys, enemy_count / 2);



        for (int i = 0; i < HaveRocket; i++)
        {

            // Picks may repeat, so fewer distinct cars than HaveRocket can end up firing.
            index.Add(Random.Range(0, enemy_count));

        }
        


        StartCoroutine(SpawnCars());

      
    }

    IEnumerator RocketOn(GameObject Car, int sec)
    {

        yield return new WaitForSeconds(sec);
        // The car may be destroyed during the wait, in which case nothing is fired.
        if(Car != null)
        {
           Instantiate(missile, Car.transform.position, Car.transform.rotation);
            GetComponent<AudioSource>().Play();
           
        }
        
    }
    IEnumerator SpawnCars()
    {
        

        for (int i = 0; i < enemy_count; i++)
        {
            
            yield return new WaitForSeconds(Timer);
            print("Sending Enemy::::::::::::::::::::::::::");
            int spawnIndex = Random.Range(0, CarSpawnPoint.Count);

            CloneCar = Instantiate(Car, CarSpawnPoint[spawnIndex].transform.position, CarSpawnPoint[spawnIndex].transform.rotation);
            



            if (index.Contains(i))
            {

                // The firing delay is 3 to 12 seconds.
                int sec = Random.Range(3, 13);
                StartCoroutine(RocketOn(CloneCar, sec));

            }
        }



       
    }


}
