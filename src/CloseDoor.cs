using UnityEngine;

public class CloseDoor : MonoBehaviour
{
    public bool haveKey;
    // Start is called before the first frame update
    void Start()
    {
        haveKey = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Key")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                haveKey = true;
                Destroy(collision.gameObject);
            }
        }
    }
}
