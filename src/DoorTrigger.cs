/*
 * Tracks whether a Player-tagged collider is in this trigger and lets either character's key lock
 * the door for 5 seconds. Door reads isPlayer and doorClosed each frame.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    public bool isPlayer;
    public bool doorClosed;
    public CloseDoor closeDoor_p1;
    public CloseDoor closeDoor_p2;
    public float timer;
    bool playerStayed;

    // Start is called before the first frame update
    void Start()
    {
        closeDoor_p1 = GameObject.Find("perso_player").GetComponent<CloseDoor>();
        closeDoor_p2 = GameObject.Find("perso_demenageur").GetComponent<CloseDoor>();
        isPlayer = false;
        doorClosed = false;
        timer = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlayer)
        {
            // Pressing R inside the zone spends every key held, so if both characters have one,
            // both are consumed for a single 5 second lock.
            if (Input.GetKeyDown(KeyCode.R))
            {
                if (closeDoor_p1.haveKey)
                {
                    doorClosed = true;
                    closeDoor_p1.haveKey = false;
                }
                if(closeDoor_p2.haveKey)
                {
                    doorClosed = true;
                    closeDoor_p2.haveKey = false;
                }
            }
        }

        if(doorClosed)
        {
            timer -= Time.deltaTime;
            if(timer < 0)
            {
                doorClosed = false;
                timer = 5;
            }
        }

        // Cleared after each frame so that OnTriggerExit can tell whether a Player collider was
        // reported staying since the last Update. Only when none was does an exit clear isPlayer.
        playerStayed = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isPlayer = true;
            playerStayed = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" && playerStayed == false)
        {
            isPlayer = false;
        }
    }
}
