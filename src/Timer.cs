/*
 * Shows elapsed whole seconds as minutes and seconds. From 180 seconds it replaces that with the
 * winner, comparing the Huissier and Proprietaire Scoring scores, and quits the application
 * TimerInterval seconds later.
 */
using UnityEngine;
using UnityEngine.UI;


public class Timer : MonoBehaviour
{

    public float TimerInterval = 5;

    private float time;
    private float tick;


    public GameObject hui;
    public GameObject pro;

    // Start is called before the first frame update
    void Start()
    {
        hui = GameObject.Find("Huissier");
        pro = GameObject.Find("Proprietaire");
    }

    void Awake()
    {
        time = (int)Time.time;
        tick = TimerInterval;
    }

    void Update()
    {
        // Formats the value from the previous frame before refreshing it; for example, 125 gives
        // 2:05.
        this.GetComponent<Text>().text = string.Format("{0:0}:{1:00}", Mathf.Floor(time / 60), (time % 60));
        time = (int)Time.time;
        if (time >= 180)
        {
            if (hui.GetComponent<Scoring>().score > pro.GetComponent<Scoring>().score)
            {
                this.GetComponent<Text>().text = "winer : Huissier";
            }
            else if (hui.GetComponent<Scoring>().score < pro.GetComponent<Scoring>().score)
            {
                this.GetComponent<Text>().text = "winer : Propriétaire";
            }
            else
            {
                this.GetComponent<Text>().text = "égalité";
            }

            // With the default TimerInterval of 5, the result stays on screen from 180 to 185
            // seconds.
            if (time >= 180 + TimerInterval)
            {
                Application.Quit();
            }
        }
    }
}
