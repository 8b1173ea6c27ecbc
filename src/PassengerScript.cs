/*
 * Walks a passenger to the nearer bus door, zeroing the bus rigidbody's horizontal velocity each
 * frame so the bus holds still, then boards it by parenting it to the bus and deactivating it.
 * Otherwise it hides at once when its gender's DropPassenger flag is set, or idles for
 * disappearAfter seconds and then hides.
 */
using UnityEngine;

public class PassengerScript : MonoBehaviour {

    public GameObject bus;
    public Transform[] busDoor;
    public int moveToward;
    public float speedMoving;
    public bool inBus;
    public bool destReached;
    public float disappearAfter;
    public float stopDistance;
    public gender Gender;
    private float time=0;
    // Use this for initialization
    void Start()
    {
        if (bus == null)
        {
            bus = GameObject.FindGameObjectWithTag("Player");
        }

        // busDoor must have at least two slots; empty ones are filled by finding objects named
        // Door1 and Door2.
        if (busDoor[0] == null)
        {
            busDoor[0] = GameObject.Find("Door1").transform;

        }
        if (busDoor[1] == null)
        {
            busDoor[1] = GameObject.Find("Door2").transform;

        }

        //find nearest door of the bus
        if (Vector3.Distance(transform.position, busDoor[0].position) < Vector3.Distance(transform.position, busDoor[1].position))
        {
            // The strict comparison sends ties to door 1; for distances 3 and 5 the passenger
            // heads to door 0.
            moveToward = 0;
        }
        else
        {
            moveToward = 1;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, busDoor[moveToward].position) > 2f && inBus == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, busDoor[moveToward].position, Time.deltaTime * speedMoving);
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");
            }
            transform.LookAt(busDoor[moveToward]);
            Vector3 velocity = bus.GetComponent<Rigidbody>().velocity;
            velocity.z = 0;
            velocity.x = 0;
            bus.GetComponent<Rigidbody>().velocity = velocity;
        }
        else if (Vector3.Distance(transform.position, busDoor[moveToward].position) <= 2f && inBus == false)
        {
            // A deactivated object gets no further Update calls, so the later branches run only
            // while inBus is already true and the object is active.
            inBus = true;
            transform.parent = bus.transform;
            gameObject.SetActive(false);
        }
        else if (Gender == gender.Female ? Femalecollision.DropPassenger : MaleCollision.DropPassenger)
        {
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
                gameObject.SetActive(false);
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");
                gameObject.SetActive(false);
            }
        }
        else if (disappearAfter > time)
        {
            // time grows only in this branch; with disappearAfter 5 the idle animation plays for
            // about five seconds before the final branch hides the passenger.
            time += Time.deltaTime;
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("idle");
            }
            else
            {
                GetComponent<Animation>().Play("maleIdle");
            }

            destReached = true;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public enum gender
    {
        Male, Female
    }
}  
