/*
 * Moves this object's value between two scores once it has spent enough time touching the truck.
 * OnCollisionEnter with a Camion-tagged object starts a countdown. When it runs out, Update adds
 * value to the Scoring score on the Huissier object, subtracts it from the one on Proprietaire,
 * refreshes both Text labels and destroys this object. Leaving the Camion spends the time already
 * waited. Resting against a room zone listed for this object's name gives that time back, and all
 * handlers share clock as the start of the current contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckMap : MonoBehaviour {

    // Start is called before the first frame update

    public int value = 10;
    bool trigger_c;
    bool trigger_r;
    float clock;
    /// <summary>
    /// Seconds of Camion contact still needed. It starts at 15, shrinks on each Camion exit and
    /// grows by the time spent against a matching room on exit, never beyond 15.
    /// </summary>
    float timeLeft = 15f;

    public GameObject hui;
    public GameObject pro;

    void Start() {
        hui = GameObject.Find("Huissier");
        pro = GameObject.Find("Proprietaire");
    }

    // Update is called once per frame
    void Update() {
        // This fires only during Camion contact. For example, with timeLeft 9 and contact starting
        // at t=20, the transfer happens on the first frame after t=29.
        if (trigger_c == true && clock + timeLeft < Time.time) {
            // The labels are written from the old scores plus or minus value, so they already show
            // the totals stored just below.
            hui.GetComponent<Text>().text = "Huissier : " + (hui.GetComponent<Scoring>().score + value);
            pro.GetComponent<Text>().text = "Propriétaire : " + (pro.GetComponent<Scoring>().score - value);
            hui.GetComponent<Scoring>().score = hui.GetComponent<Scoring>().score + value;
            pro.GetComponent<Scoring>().score = pro.GetComponent<Scoring>().score - value;
            // Destroying the object stops Update, so the transfer happens once per object.
            Destroy(this.gameObject);
        }
    }

    private void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "Camion") {
            trigger_c = true;
            clock = Time.time;
            Debug.Log(clock);
        }

        // Room contact counts only for the object names listed for that room; other names leave
        // the state untouched.
        if (other.gameObject.tag == "Salon") {
            if (this.gameObject.name == "canap" || this.gameObject.name == "porte_manteau" ||
            this.gameObject.name == "bar" || this.gameObject.name == "frigo" || this.gameObject.name == "tabouret" ||
            this.gameObject.name == "table_basse_S" || this.gameObject.name == "tv" || this.gameObject.name == "cuisiniere" ||
            this.gameObject.name == "commode_S" || this.gameObject.name == "plante_S" || this.gameObject.name == "plan_travail_S") {
                trigger_r = true;
                clock = Time.time;
            }
        }

        if (other.gameObject.tag == "Bureau") {
            if (this.gameObject.name == "plante_B" || this.gameObject.name == "lampe" || this.gameObject.name == "table_basse_B" ||
            this.gameObject.name == "statuette" || this.gameObject.name == "chaise_B" || this.gameObject.name == "plan_de_travail_B" || this.gameObject.name == "ordi") {
                trigger_r = true;
                clock = Time.time;
            }
        }

        if (other.gameObject.tag == "Chambre") {
            if (this.gameObject.name == "lit" || this.gameObject.name == "commode_C" || this.gameObject.name == "lampe_pied_C" || this.gameObject.name == "tableau_C") {
                trigger_r = true;
                clock = Time.time;
            }
        }

        if (other.gameObject.tag == "Garage") {
            if (this.gameObject.name == "voiture") {
                trigger_r = true;
                clock = Time.time;
            }
        }

    }

    void OnCollisionExit(Collision other) {
        if (other.gameObject.tag == "Camion") {
            trigger_c = false;
            // Contact time is spent here: timeLeft 15 and leaving after 6 seconds leaves 9 for the
            // next Camion visit.
            timeLeft -= (Time.time - clock);

        }

        if (other.gameObject.tag == "Chambre") {
            if (this.gameObject.name == "lit" || this.gameObject.name == "commode_C" || this.gameObject.name == "lampe_pied_C" || this.gameObject.name == "tableau_C") {
                trigger_r = false;
                // Time spent against the matching room is refunded. timeLeft 9 plus 4 seconds
                // gives 13, while 9 plus 8 is cut back to 15 below.
                timeLeft = timeLeft + Time.time - clock;
                if (timeLeft > 15f) {
                    timeLeft = 15f;
                }
            }
        }

        if (other.gameObject.tag == "Bureau") {
            if (this.gameObject.name == "plante_B" || this.gameObject.name == "lampe" || this.gameObject.name == "table_basse_B" ||
            this.gameObject.name == "statuette" || this.gameObject.name == "chaise_B" || this.gameObject.name == "plan_de_travail_B" || this.gameObject.name == "ordi") {
                trigger_r = false;
                timeLeft = timeLeft + Time.time - clock;
                if (timeLeft > 15f) {
                    timeLeft = 15f;
                }
            }
        }

        if (other.gameObject.tag == "Salon") {
            if (this.gameObject.name == "canap" || this.gameObject.name == "porte_manteau" ||
            this.gameObject.name == "bar" || this.gameObject.name == "frigo" || this.gameObject.name == "tabouret" ||
            this.gameObject.name == "table_basse_S" || this.gameObject.name == "tv" || this.gameObject.name == "cuisiniere" ||
            this.gameObject.name == "commode_S" || this.gameObject.name == "plante_S" || this.gameObject.name == "plan_travail_S") {
                trigger_r = false;
                timeLeft = timeLeft + Time.time - clock;
                if (timeLeft > 15f) {
                    timeLeft = 15f;
                }
            }
        }

        if (other.gameObject.tag == "Garage") {
            if (this.gameObject.name == "voiture") {
                trigger_r = false;
                timeLeft = timeLeft + Time.time - clock;
                if (timeLeft > 15f) {
                    timeLeft = 15f;
                }
            }
        }


    }
}
