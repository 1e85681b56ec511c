/*
 * Each frame clamps the object's position so that its scaled box collider stays inside a band of
 * the camera view set by PercentWidth and PercentHeight. It can also draw that band as a GUI box.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour
{
    public bool Speedy = false;
    BoxCollider2D box;
    public GUISkin Skin;
    public int PercentWidth;
    public int PercentHeight;
    public bool showBorder;

    void Start()
    {
        box = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        float distance = (transform.position - Camera.main.transform.position).z;

        // With PercentWidth 90, the bounds sit at 10% and 90% of the viewport width; PercentHeight
        // works the same way vertically.
        float leftBorder = Camera.main.ViewportToWorldPoint(
            new Vector3(1f - PercentWidth / 100f, 0, distance)).x;
        float rightBorder = Camera.main.ViewportToWorldPoint(
            new Vector3(PercentWidth / 100f, 0, distance)).x;
        float topBorder = Camera.main.ViewportToWorldPoint(
            new Vector3(0, 1f - PercentHeight / 100f, distance)).y;
        float bottomBorder = Camera.main.ViewportToWorldPoint(
            new Vector3(0, PercentHeight / 100f, distance)).y;

        // Half the collider's scaled size is kept inside each bound, so the whole box, not just
        // its centre, stays in the band.
        transform.position = new Vector3(
            Mathf.Clamp(transform.position.x, leftBorder + transform.localScale.x * box.size.x / 2,
                rightBorder - transform.localScale.x * box.size.x / 2),
            Mathf.Clamp(transform.position.y, topBorder + transform.localScale.y * box.size.y / 2, bottomBorder - 
                transform.localScale.y * box.size.y / 2),
            transform.position.z);
    }

    void OnGUI()
    {
        if (showBorder)
        {
            GUI.skin = Skin;
            // Integer maths: at width 800 and PercentWidth 90, the inset is 80 pixels and the box
            // is 640 wide.
            GUI.Box(new Rect(Screen.width * (100 - PercentWidth) / 100,
                Screen.height * (100 - PercentHeight) / 100, Screen.width - 2 * (Screen.width * (100 - PercentWidth) / 100),
                Screen.height - 2 * (Screen.height * (100 - PercentHeight) / 100)), string.Empty);
        }
    }
}
