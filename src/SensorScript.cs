/*
 * Turns the sensor name reported by forAI's trigger callback into flags: a name seen in a frame
 * sets its flag in Update, LateUpdate clears the name, and a frame with no report clears all three
 * flags.
 */
using UnityEngine;

public class SensorScript : MonoBehaviour {


    public bool ForwardSensorSignal;
    public bool LowerSensorSignal;
    public bool UpperSensorSignal;
    string NameOfSensor;


	// Use this for initialization
	void Start () 
    {
        ForwardSensorSignal = false;
        LowerSensorSignal = false;
        UpperSensorSignal = false;
	}

    void LateUpdate()
    {
        // Physics trigger callbacks run before Update, so a name stored this frame is read once
        // and then dropped here.
        NameOfSensor = null;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(NameOfSensor == "Forward Detection Sensor")
        {
            ForwardSensorSignal = true;
        }
        if (NameOfSensor == "Lower Detection Sensor")
        {
            LowerSensorSignal = true;
        }
        if (NameOfSensor == "Upper Detection Sensor")
        {
            UpperSensorSignal = true;
        }
        if (NameOfSensor == null)
        {
            ForwardSensorSignal = false;
            LowerSensorSignal = false;
            UpperSensorSignal = false;
        }
            
	}

    /// <summary>
    /// Only one name is held, so a second report in the same frame replaces the first.
    /// </summary>
    public void nameOfSensor(string str)
    {
        NameOfSensor = str;
    }
}
