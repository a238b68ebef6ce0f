/*
 * Drains stamina while PlayerMove reports movement, lowers the speed below a threshold and shows
 * the ratio on the coffee Slider. It refills stamina when R is pressed while touching a
 * Cafe-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Energie : MonoBehaviour
{
    public PlayerMove pm;

    public float Stamina = 100;
    public float MaxStamina = 100;

    public float speed2 = 4f;
    public float speed3 = 2f;

    public GameObject cofe_bar;
    
    void Start()
    {
        pm = GetComponent<PlayerMove>();
        cofe_bar = GameObject.Find("coffee");

    }

    void FixedUpdate()
    {
        
        if (pm.moving && Stamina >= 0) {
            // This runs per physics step. At a 50 Hz fixed step that is 5 per second, so 100 falls
            // to 25 after about 15 seconds of movement.
            Stamina -= 0.1f;
        }

        if (Stamina <= 25) {
            pm.speed = speed3;
        }

        if (Stamina > 25) {
            pm.speed = speed2;
        }

        cofe_bar.GetComponent<Slider>().value = Stamina / MaxStamina;

    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Cafe") {
            if (Input.GetKeyDown(KeyCode.R)){
                Stamina = MaxStamina;
            }
        }
    }

    

    void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag == "Cafe") {
            if (Input.GetKeyDown(KeyCode.R)){
                    Stamina = MaxStamina;
                }
        }
        
    }

    
}
