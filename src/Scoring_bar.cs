/*
 * Fills mainSlider every frame with the Huissier score divided by 4255, so a score of 851 shows as
 * 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoring_bar : MonoBehaviour
{
    
    public GameObject hui;
    public GameObject pro;
    public GameObject bar;

    public Slider mainSlider;

    void Start()
    {
        hui = GameObject.Find("Huissier");
        pro = GameObject.Find("Proprietaire");
        bar = GameObject.Find("score");
    }

    // Update is called once per frame
    void Update()
    {
        mainSlider.value = hui.GetComponent<Scoring>().score / 4255f;

    }
}
