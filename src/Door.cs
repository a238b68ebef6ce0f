/*
 * Swings this door toward 90 degrees about y while DoorTrigger reports a player inside and no
 * lock, and back to 0 when no player is there. With a player inside and the lock set, it stays
 * where it is.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public DoorTrigger doorTrigger;

    // Start is called before the first frame update
    void Start()
    {
        doorTrigger = GameObject.Find("doorTrigger").GetComponent<DoorTrigger>();
    }

    // Update is called once per frame
    void Update()
    {
        if (doorTrigger.isPlayer)
        {
            if (!doorTrigger.doorClosed)
            {
                Quaternion doorOpenPos = Quaternion.Euler(0, 90, 0);
                // Slerp clamps its factor to 1, so at 100 fps or less the door reaches the target
                // in one frame.
                this.transform.localRotation = Quaternion.Slerp(this.transform.rotation, doorOpenPos, Time.deltaTime * 100);
            }
        }
        else
        {
            Quaternion doorClosedPos = Quaternion.Euler(0, 0, 0);
            this.transform.localRotation = Quaternion.Slerp(this.transform.rotation, doorClosedPos, Time.deltaTime * 100);
        }
    }
}
