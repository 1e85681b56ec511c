using UnityEngine;

/// <summary>
/// Steers the ship with either the keyboard controller or the touch joystick and pushes it forward
/// every physics step.
/// </summary>
public class PlayerScript : MonoBehaviour
{

    public bool mobilePlatform;
    public Transform Controller;

    private controllerScript controller;
    MobileJoystic joystick;

    /// <summary>
    /// The order comes from GetComponentsInChildren, so the order of the weapon children in the
    /// hierarchy fixes which index is which.
    /// </summary>
    private weaponScript[] weapon;  //[0] is bomb, [1] rapid gun, [2] slow gun 
    private engineScrpt engine;

    public float speed = 100;
    public float flexibility = 100;

    // Use this for initialization
    void Start()
    {
        // Only one of controller and joystick is fetched and the other stays null, so
        // mobilePlatform must not change after Start.
        if (!mobilePlatform)
        {
            controller = Controller.gameObject.GetComponent<controllerScript>();
        }else
        {
            joystick = Controller.gameObject.GetComponent<MobileJoystic>();
        }
        
        weapon = GetComponentsInChildren<weaponScript>();
        engine = GetComponentInChildren<engineScrpt>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!mobilePlatform)
        {
            if (controller.isHorizontalMovingButtonPressed() == true)
            {
                MoveHorizontal();
            }
            else
            {
                engine.rebaseSpeed();
            }
            if (controller.isVerticalMovingButtonPressed() == true)
            {
                MoveVertical();
            }
            if (controller.isOpenFireButtonPressed() == true)
            {
                // Starts at 1 so holding fire never drops a bomb; every gun after the bomb fires.
                for (int indexGun = 1; indexGun < weapon.Length; indexGun++ ) weapon[indexGun].openFire();
            }

            if (controller.isBombPlanterButtonPressed() == true)
            {
                weapon[0].openFire();
            }
        }else
        {
            // Comparing the squared length against 0.1 ignores joystick tilt shorter than about
            // 0.32.
            if(joystick.direction.sqrMagnitude > 0.1f)
            {
                Move(joystick.direction);
            }

            if(joystick.isBombPlanterButtonPressed() == true)
            {
                weapon[0].openFire();
            }
            if (joystick.isOpenFireButtonPressed() == true)
            {
                weapon[1].openFire();
            }
            // On mobile the slow gun fires every frame without a button, so at least three weapons
            // are needed.
            weapon[2].openFire();
        }
    }

    void FixedUpdate()
    {
        Vector3 position = transform.position;
        // In FixedUpdate Time.deltaTime is the fixed step, so speed 100 with a 0.02 step moves the
        // ship 2 units per step.
        position += new Vector3(speed * Time.deltaTime, 0, 0);
        transform.position = position;
    }

    void MoveHorizontal()
    {
        if (Mathf.Abs(rigidbody2D.velocity.x) < 50)
        {
            // Replaces the whole velocity, so the vertical part is set to zero; MoveVertical runs
            // after it. Scaled by the fixed step, not the frame time, so flexibility 100 and axis 1
            // give 2 units per second at any frame rate.
            rigidbody2D.velocity = flexibility * Time.fixedDeltaTime * Vector2.right * controller.HorizontalDirection();
        }
        if (controller.HorizontalDirection() < 0) engine.nerfSpeed();
        else engine.forceSpeed();
    }

    void MoveVertical()
    {
        if (Mathf.Abs(rigidbody2D.velocity.y) < 50)
        {
            // Keeps the horizontal part, so both axes together move the ship diagonally.
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, flexibility * Time.fixedDeltaTime * controller.VerticalDirection());
        }
    }

    void Move(Vector3 Direction)
    {
        // Only the horizontal speed is checked here, against 30 rather than 50.
        if(Mathf.Abs(rigidbody2D.velocity.x) < 30)
        {
            rigidbody2D.velocity = flexibility * Time.fixedDeltaTime * Direction;
        }

        if (Direction.x < 0) engine.nerfSpeed();
        else if (Direction.x > 0) engine.forceSpeed();
        else engine.rebaseSpeed();
    }

    void OnDestroy()
    {
        // Needs an object named "Scripts" carrying DeathMenuScript; when the scene unloads it may
        // be gone already.
        GameObject scripts = GameObject.Find("Scripts");
        if (scripts != null) scripts.GetComponent<DeathMenuScript>().pause = true;
    }
}
