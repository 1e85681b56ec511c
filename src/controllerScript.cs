/*
 * Polls Unity's input axes and buttons once per frame and stores them for other scripts to query;
 * a reader whose Update runs first sees the previous frame's values.
 */
using UnityEngine;

public class controllerScript : MonoBehaviour {


    float verticalMovingButton;
    float horizontalMovingButton;
    bool openFireButton;
    bool bombPlanterButton;

	void Update () 
    {
        verticalMovingButton = Input.GetAxis("Vertical");
        // GetAxis can be smoothed, so after a key is released the value may decay toward 0 and the
        // pressed checks below stay true briefly.
        horizontalMovingButton = Input.GetAxis("Horizontal");
        openFireButton = Input.GetButton("Fire1");
        // Fire1 stays true while held, but Fire2 only on the frame it goes down, so each bomb
        // needs a fresh press.
        bombPlanterButton = Input.GetButtonDown("Fire2");
	}

    public bool isOpenFireButtonPressed()
    {
        return openFireButton;
    }

    public bool isBombPlanterButtonPressed()
    {
        return bombPlanterButton;
    }

    public bool isVerticalMovingButtonPressed()
    {
        if (verticalMovingButton != 0) return true;
        else return false;
    }

    public bool isHorizontalMovingButtonPressed()
    {
        if (horizontalMovingButton != 0) return true;
        else return false;
    }

    public float VerticalDirection()
    {
        return verticalMovingButton;
    }

    public float HorizontalDirection()
    {
        return horizontalMovingButton;
    }
}
