/*
 * Turns this object's 2D collider into a trigger one second after Start.
 */
using UnityEngine;

public class BonusTrigger : MonoBehaviour 
{
    void Start()
    {
        Invoke("Trigger", 1);
    }

    void Trigger()
    {
        collider2D.isTrigger = true;
    }
}
