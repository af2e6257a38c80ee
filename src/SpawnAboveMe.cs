/*
 * Sets a target count of "CAB"-tagged objects from this object's integer height. Whenever fewer
 * exist, it spawns one copy of point per frame above it, at a random x within frameLimit, tilted
 * 45 degrees. Later checks overwrite earlier ones, so the highest threshold passed decides
 * minCount. Heights in no band keep the last value.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnAboveMe : MonoBehaviour
{
    public Transform point;
    public int aboveMe = 1;
    public int more = 2;
    public bool spawnOnce = true; 
    public float frameLimit = 3;
    public int minCount; 
    public int upar = 2; 
    private GameObject[] coins;
    
    private int myY; 
    public int firstLimit;
    public int secondLimit;
    public int thirdLimit;
    public int fourthLimit; 
    public int fifthLimit; 
    


    // Update is called once per frame
     public void Update () {

           myY = (int)transform.position.y; 
        
      // Bands exclude both bounds and the upper bound minus 1. With limits 100 and 200, y 100, 199 and 200
      // keep the previous minCount.
      if(myY > firstLimit && myY < secondLimit-1)
        {
            minCount = 4;
        }

        if (myY > secondLimit && myY < thirdLimit-1)
        {
            minCount = 3;
        }

        
        if (myY > fourthLimit && myY < fifthLimit-1)
        {
            minCount = 4;
        }

        if (myY > fifthLimit)
        {
            minCount = 3;
        }



        // Example: at y 3100 the checks above 1500, 2000, 2500 and 3000 all pass in order, leaving
        // minCount 6.
        if (myY > 1500)
        {
            minCount = 4; 
        }

        if (myY > 2000)
        {
            minCount = 5; 
        }

        if(myY > 2500)
        {
            minCount = 2; 
        }
        if(myY > 3000)
        {
            minCount = 6; 
        }
        if(myY > 3200)
        {
            minCount = 1; 
        }
        if (myY > 3400)
        {
            minCount = 3;
        }
        if (myY > 4000)
        {
            minCount = 2;
        }
        if (myY > 4500)
        {
            minCount = 5;
        }
        if (myY > 5000)
        {
            minCount = 1;
        }
        if (myY > 5100)
        {
            minCount = 2;
        }

        //coins
        coins = GameObject.FindGameObjectsWithTag("CAB");

        // At most one object spawns per frame, so a larger shortfall is filled over several
        // frames.
        if (coins.Length < minCount)
        {
            // The float Range includes both frameLimit bounds, but the integer Range excludes
            // upar, so with upar 2 the height offset is -2 to 1.
            Instantiate(point, new Vector3(UnityEngine.Random.Range(-frameLimit,frameLimit), transform.position.y + aboveMe + UnityEngine.Random.Range(-upar, upar), transform.position.z), Quaternion.Euler(0, 0, 45));
            spawnOnce = false;
        }


    }
}
