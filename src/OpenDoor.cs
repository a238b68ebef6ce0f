/*
 * Fix records whether the extra 90 degree yaw is applied. With Dooropen false it is added once,
 * and setting Dooropen true removes it once.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public bool Dooropen;
    bool Fix;
    void Start()
    {
    }
    void Update()
    {      
        if (!Dooropen && !Fix)
        {
            transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + 90f, 0f);
            Fix=true;
            return;
        }

        if (Dooropen && Fix)
        {
            transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y - 90f, 0f);
            Fix=false;
        }

    }
}
