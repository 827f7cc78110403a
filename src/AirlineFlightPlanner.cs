/*
 * Publishes the most recently awakened instance through a static field.
 */
using UnityEngine;

public class AirlineFlightPlanner : MonoBehaviour
{

    public static AirlineFlightPlanner instance;

    void Awake()
    {
        instance = this;
    }
}
