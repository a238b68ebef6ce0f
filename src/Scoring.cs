/*
 * Holds one side's score; the scene builder sets its start value.
 */
using UnityEngine;

public class Scoring : MonoBehaviour
{
    public int score;
}
