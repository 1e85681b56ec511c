/*
 * Recycles a background tile: two seconds after start, once the tile leaves camera view it jumps
 * three tile widths ahead and shows the next sprite in a 13-entry cycle.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {

    public Sprite[] background;
    public int NumberOfFirstBackElement;

    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Set when the tile is moved so the jump happens once per exit, and cleared when the tile
    /// becomes visible again.
    /// </summary>
    private bool outOfCamera;
    private float SizeOfSprite = 51.1f;
    float time;
    int i;

	// Use this for initialization
	void Start () 
    {
        i = NumberOfFirstBackElement;
        spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        CheckBackGroundOutOfCamera();
	}

    void CheckBackGroundOutOfCamera()
    {
        time += Time.deltaTime;
        
        if(time > 2)//to wait while spawn in
        {
            if(!renderer.isVisible && !outOfCamera)
            {
                outOfCamera = true;
                // 3 × 51.1 moves it 153.3 units further along x, with y reset to 0 and depth set
                // to 15.
                transform.position = new Vector3(transform.position.x + 3 * SizeOfSprite, 0, 15);
               i = Increment(i);
                spriteRenderer.sprite = background[i];
                    
            }
            if(renderer.isVisible && outOfCamera)
            {
                outOfCamera = false;
            }
        }
    }

    /// <summary>
    /// Advances by three modulo 13, so background needs at least 13 sprites; 11 becomes 12, then 0,
    /// then 1.
    /// </summary>
    int Increment(int i)
    {
        i++;
        if (i == 13) i = 0;
        i++;
        if (i == 13) i = 0;
        i++;
        if (i == 13) i = 0;
        
        return i;
    }
}
