/*
 * An enemy missile entering the trigger drops the time scale, and each frame the game is not
 * stopped eases it back toward 1 over slowdownLenght seconds of real time.
 */
using UnityEngine;

public class SlowMotion : MonoBehaviour {

    public bool Slow;
    public float slowdownFactor = 0.05f;
    public float slowdownLenght = 5f;
  
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        if (Weapons.durdur == false)
        {
            // Uses unscaled time so recovery keeps its pace while the game is slowed; from 0.05
            // with a length of 5, normal speed returns after about 4.75 real seconds.
            Time.timeScale += (1f / slowdownLenght) * Time.unscaledDeltaTime;
            Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
            Time.fixedDeltaTime = Time.timeScale * .02f;
        }
        
       
    }
    void OnTriggerEnter(Collider target)
    {
        
        if (target.gameObject.tag == "enemyMissle")
        {
         
           Time.timeScale = slowdownFactor; //Ağır çekim
      
         

        }
    }
    public void DoSlowMotion()
    {
        Time.timeScale = slowdownFactor;
        Time.fixedDeltaTime = Time.timeScale * .02f;
    }

    public void StopSlowMotion(float lenght)
    {
        Time.timeScale += (1f / lenght) * Time.unscaledDeltaTime;
        Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);

       
    }

}
