/*
 * Callback type that receives a movement as a relative Vector3.
 */
using UnityEngine;

public delegate void JoystickMoveEventHandler(Vector3 relativeVector);
