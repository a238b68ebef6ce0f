/*
 * Moves its object in the x-z plane while any of four configurable keys is held, at speed units
 * per second, and flags whether a key is held.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float speed = 4f;
    public bool moving;

    public KeyCode up = KeyCode.UpArrow;
    public KeyCode down = KeyCode.DownArrow;
    public KeyCode left = KeyCode.LeftArrow;
    public KeyCode right = KeyCode.RightArrow;

    // Update is called once per frame
    void Update()
    {
        Vector3 move = Vector3.zero;
        if (Input.GetKey(up))
        {
            move = move + new Vector3(0f, 0f, 1f);
        }
        if (Input.GetKey(down))
        {
            move = move + new Vector3(0f, 0f, -1f);
        }
        if (Input.GetKey(left))
        {
            move = move + new Vector3(-1f, 0f, 0f);
        }
        if (Input.GetKey(right))
        {
            move = move + new Vector3(1f, 0f, 0f);
        }

        // Opposite keys cancel: holding up and down leaves z unchanged but still sets moving.
        moving = Input.GetKey(up) || Input.GetKey(down) || Input.GetKey(left) || Input.GetKey(right);
        // With speed 4 and a 0.02-second frame, each frame moves 0.08 units.
        transform.position = transform.position + move * (speed * Time.deltaTime);
    }
}
