using UnityEngine;

public class PickUpItemPlayer : MonoBehaviour
{
    public bool haveItem_Player;
    public bool kDown;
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
                    collision.transform.SetParent(this.transform);
                    collision.transform.position = new Vector3(collision.transform.position.x, this.transform.position.y + 0.2f, collision.transform.position.z);
                    collision.rigidbody.useGravity = false;
                    haveItem_Player = true;

                }
                else
                {
                    collision.transform.SetParent(null);
                    collision.rigidbody.useGravity = true;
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
