/*
 * While a collider stays inside this trigger, reports that object's own name to its SensorScript,
 * if it has one.
 */
using UnityEngine;

public class forAI : MonoBehaviour {

    void OnTriggerStay2D(Collider2D otherCollider)
    {
        SensorScript sensor = otherCollider.gameObject.GetComponent<SensorScript>();
        if (sensor != null)
        {
            sensor.nameOfSensor(otherCollider.gameObject.name);
        }
    }
}
