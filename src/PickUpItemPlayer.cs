/*
 * Collision-based pick up for the player character. Each E press while touching an Item-tagged
 * object alternates between carrying that object and letting go of the stored one.
 */
using UnityEngine;

public class PickUpItemPlayer : MonoBehaviour
{
    /// <summary>
    /// Read once by PickUpHandPly at start as its initial carrying state.
    /// </summary>
    public bool haveItem_Player;
    public bool kDown;
    Transform item;
    // Start is called before the first frame update
    void Start()
    {
        haveItem_Player = false;
        kDown = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Item")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                kDown = true;
                if (!haveItem_Player)
                {
                    item = collision.transform;
                    collision.transform.SetParent(this.transform);
                    collision.transform.position = new Vector3(collision.transform.position.x, this.transform.position.y + 0.2f, collision.transform.position.z);
                    // The carried object follows this one as a child, set 0.2 above this object's
                    // y with gravity off.
                    collision.rigidbody.useGravity = false;
                    haveItem_Player = true;

                }
                else
                {
                    if (item != null)
                    {
                        // Unparents the remembered object and restores its gravity; the flag is
                        // cleared even when nothing was stored.
                        item.SetParent(null);
                        item.GetComponent<Rigidbody>().useGravity = true;
                    }
                    haveItem_Player = false;
                }

                if (Input.GetKeyUp(KeyCode.E))
                {
                    kDown = false;
                }
            }
        }
    }
}
