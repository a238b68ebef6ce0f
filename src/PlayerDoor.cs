/*
 * Flips the Dooropen flag of the OpenDoor on this same object each time a Door-tagged object is
 * hit, which makes OpenDoor add or remove its 90 degree turn.
 */
using UnityEngine;

public class PlayerDoor : MonoBehaviour
{
    public bool Door;
    void Start()
    {
        Door = this.GetComponent<OpenDoor>().Dooropen;
    }

    void Update()
    {      
    }

    private void OnCollisionEnter(Collision collision) 
    {
        if (collision.gameObject.tag == "Door")
        {
            if (Door)
            {
                Door = false;
            }
            else
            {
                Door = true;
            }    
            this.GetComponent<OpenDoor>().Dooropen = Door;
        }
    }

}
