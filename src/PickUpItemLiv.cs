/*
 * Collision-based pick up for one character. Each RightShift press during contact with an
 * Item-tagged object toggles between carrying it and dropping it.
 */
using UnityEngine;

public class PickUpItemLiv : MonoBehaviour
{
    public bool haveItem_Liv;
    public bool keDown;
    Transform item;
    // Start is called before the first frame update
    void Start()
    {
        haveItem_Liv = false;
        keDown = false;
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Item")
        {
            if (Input.GetKeyDown(KeyCode.RightShift))
            {
                keDown = true;
                if (!haveItem_Liv)
                {
                    item = collision.transform;
                    collision.transform.SetParent(this.transform);
                    collision.transform.position = new Vector3(collision.transform.position.x, this.transform.position.y + 0.2f, collision.transform.position.z);
                    // The item is parented to this object, raised to 0.2 above its y, and has
                    // gravity disabled.
                    collision.rigidbody.useGravity = false;
                    haveItem_Liv = true;

                }
                else
                {
                    // item still holds the last carried object, so the drop works even when a
                    // different Item is the one being touched.
                    if (item != null)
                    {
                        item.SetParent(null);
                        item.GetComponent<Rigidbody>().useGravity = true;
                    }
                    haveItem_Liv = false;
                }

                if (Input.GetKeyUp(KeyCode.E))
                {
                    keDown = false;
                }
            }
        }
    }
}
