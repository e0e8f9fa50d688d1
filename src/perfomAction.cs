/*
 * Reacts to named scene objects: plays trigger sounds, swaps this object for the accident car, and
 * spawns one explosion on hitting blast1.
 */
using UnityEngine;

public class perfomAction : MonoBehaviour
{
    public GameObject explosion;
    public GameObject accidentCar;
    int blastIndex = 1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.name == "sound")
        {
            C.gameObject.GetComponent<AudioSource>().Play();
        }

        if( C.gameObject.name == "accident1")
        {
            accidentCar.SetActive(true);
            // The accident car replaces this object, so later triggers here stop firing.
            this.gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision C)
    {
        if (C.gameObject.name == "blast1")
        {
            if (blastIndex == 1)
                Instantiate(explosion,this.transform.position,Quaternion.identity);

            // Any value other than 1 blocks further explosions, so only the first blast1 hit
            // spawns one.
            blastIndex = 5;
        }
    }
}
