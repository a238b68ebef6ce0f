using UnityEngine;

public class CloseDoor : MonoBehaviour
{
    public bool haveKey;
    GameObject key;
    // Start is called before the first frame update
    void Start()
    {
        haveKey = false;
    }

    // Update is called once per frame
    void Update()
    {
        // key is set only while touching a Key, so E picks it up only during contact and removes
        // it from the scene.
        if (key != null && Input.GetKeyDown(KeyCode.E))
        {
            haveKey = true;
            Destroy(key);
        }
    }

    // Physics steps may run zero or several times a frame: they only note the key touched, Update reads the press
    void FixedUpdate()
    {
        key = null;
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Key")
        {
            // With several keys touching, the last one reported in the step is taken.
            key = collision.gameObject;
        }
    }
}
