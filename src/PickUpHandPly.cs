/*
 * Trigger-based counterpart of PickUpItemPlayer. Each E press inside an Item-tagged trigger either
 * takes that item or drops the one remembered in item.
 */
using UnityEngine;

public class PickUpHandPly : MonoBehaviour
{
    public bool KDown;
    public bool HaveItem_Ply;
    Transform item;


    void Start()
    {
        // Reads the PickUpItemPlayer flags once at start; later changes on either side are not
        // shared.
        KDown = this.GetComponent<PickUpItemPlayer>().kDown;
        HaveItem_Ply = this.GetComponent<PickUpItemPlayer>().haveItem_Player;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Item")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                KDown = true;
                if (!HaveItem_Ply)
                {
                    item = other.transform;
                    other.transform.SetParent(this.transform);
                    // After parenting, the item keeps its x and z but is placed 0.2 above this
                    // object's y, and its Rigidbody gravity is switched off.
                    other.transform.position = new Vector3(other.transform.position.x, this.transform.position.y + 0.2f, other.transform.position.z);
                    other.GetComponent<Rigidbody>().useGravity = false;
                    HaveItem_Ply = true;
                }
                else
                {
                    if (item != null)
                    {
                        // Releasing uses the stored Transform, so the dropped item is the last one
                        // taken even if another Item is in the trigger.
                        item.SetParent(null);
                        item.GetComponent<Rigidbody>().useGravity = true;
                    }
                    HaveItem_Ply = false;
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    KDown = false;
                }
            }
        }
    }
}
