using UnityEngine;

public class SizeUpdater : MonoBehaviour {

	Vector2 lastScreenSize;

    // Use this for initialization
	void Start () 
    {
        updateSize();

	}

    // Update is called once per frame
    void Update()
    {
        if (Screen.width != lastScreenSize.x || Screen.height != lastScreenSize.y)
            updateSize();
    }

    // Update the scales of the gameObject's transform
    private void updateSize()
    {
        // Keeps the x and y scale and only forces z to 1.
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
    }
}
