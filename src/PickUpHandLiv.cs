/*
 * Trigger-based counterpart of PickUpItemLiv. Each RightShift press inside an Item-tagged trigger
 * toggles between picking that item up and dropping the remembered one.
 */
using UnityEngine;

public class PickUpHandLiv : MonoBehaviour
{
    public bool KeDown;
    public bool HaveItem_Liv;
    Transform item;


    void Start()
    {
        // Values are copied only at start; after that the two components keep separate flags.
        KeDown = this.GetComponent<PickUpItemLiv>().keDown;
        HaveItem_Liv = this.GetComponent<PickUpItemLiv>().haveItem_Liv;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Item")
        {
            if (Input.GetKeyDown(KeyCode.RightShift))
            {
                KeDown = true;
                if (!HaveItem_Liv)
                {
                    item = other.transform;
                    other.transform.SetParent(this.transform);
                    // The item is parented to this object and lifted to 0.2 above this object's y,
                    // then gravity is turned off on its Rigidbody.
                    other.transform.position = new Vector3(other.transform.position.x, this.transform.position.y + 0.2f, other.transform.position.z);
                    other.GetComponent<Rigidbody>().useGravity = false;
                    HaveItem_Liv = true;
                }
                else
                {
                    if (item != null)
                    {
                        // Drops whichever item was picked up last, not necessarily the one in
                        // contact now, and gives it gravity back.
                        item.SetParent(null);
                        item.GetComponent<Rigidbody>().useGravity = true;
                    }
                    HaveItem_Liv = false;
                }
                if (Input.GetKeyUp(KeyCode.RightShift))
                {
                    KeDown = false;
                }
            }
        }
    }
}
