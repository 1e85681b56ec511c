/*
 * Spawns effects through the static Instance: it clones particle prefabs at world points, and
 * clones GUIText prefabs after writing their text and a viewport position, turning world points
 * into normalized screen coordinates for floating labels.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour {

    public static SpecialEffectsHelper Instance;
    public GameObject ScoreText;
    public GameObject MessageText;
    public GameObject TimerText;
    public ParticleSystem AsteroidPartiesEffect;
    public ParticleSystem AsteroidExplosionEffect;
    public ParticleSystem ShipExplosionEffect;
    public ParticleSystem BombExplosionEffect;
    public ParticleSystem LaserExplosionEffect;

    void Awake()
    {
        // A second copy only logs an error; it still replaces Instance, so the last one to wake
        // wins.
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SpecialEffectsHelper!");
        }

        Instance = this;
    }

    public void AsteroidExplosion(Vector3 position, float Scale)
    {
        instantiate(AsteroidPartiesEffect, position, Scale);
        instantiate(AsteroidExplosionEffect, position, Scale);
        
    }

    public void ShipExplosion(Vector3 position)
    {
        float Scale = 1;
        instantiate(ShipExplosionEffect, position, Scale);
    }

    public void BombExplosion(Vector3 position)
    {
         float Scale = 1;
        instantiate(BombExplosionEffect, position, Scale);
    }

    public void LaserExplosion(Vector3 position)
    {
        float Scale = 0.2f;
        instantiate(LaserExplosionEffect, position, Scale);
    }

    public void Message(string message)
    {
        // Find returns one match, so only the first existing clone of the top message is removed
        // before the new one appears.
        Destroy(GameObject.Find("Message(Clone)"));
        


        // Text and position are written to the prefab itself and then copied, so the prefab keeps
        // the last message shown.
        MessageText.guiText.text = message;
        // GUIText reads its transform position as viewport coordinates, so 0.5, 0.94 is centred
        // near the top of the screen.
        MessageText.transform.position = new Vector3(0.5f, 0.94f, 0);
        instantiate(MessageText);
    }

    public GameObject Message(string message, Vector3 position)
    {
        MessageText.guiText.text = message;
        MessageText.transform.position = position;
        instantiate(MessageText);
        return MessageText;
    }

    public void TimerMessage(string message)
    {
        TimerText.guiText.text = message;
        TimerText.transform.position = new Vector3(0.5f, 0.5f, 0);
        instantiate(TimerText);
    }

    public void ScoreTextEffect(int Score, Vector3 Positon)
    {
        Vector3 position = assignPosition(Positon);

        // A score of 50 shows "+50" in yellow at the screen point of the given world position.
        ScoreText.guiText.text = "+" + Score.ToString();
        ScoreText.transform.position = position;
        ScoreText.GetComponent<GUITextWrapper>().color = Color.yellow;

        Instantiate(ScoreText);
    }

    public void ColorLocalMessage(string Message, Color color, Vector3 Position)
    {
        Vector3 position = assignPosition(Position);

        ScoreText.guiText.text = Message;
        ScoreText.transform.position = position;
        ScoreText.GetComponent<GUITextWrapper>().color = color;

        Instantiate(ScoreText);
    }

    ParticleSystem instantiate(ParticleSystem prefab, Vector3 position, float Scale)
    {
        // Scale is doubled and written to the prefab before cloning: 1 gives 2, and the laser's
        // 0.2 gives 0.4.
        prefab.transform.localScale = new Vector3(2 * Scale, 2 * Scale, 1);
        ParticleSystem newParticleSystem =
          Instantiate(prefab, position, Quaternion.identity) as ParticleSystem;

        // Make sure it will be destroyed
        Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime + 1f);

        return newParticleSystem;
    }

    GameObject instantiate(GameObject prefab)
    {
        GameObject newGameObject = Instantiate(prefab) as GameObject;
        return newGameObject;
    }


    // Convert a world position to screen coordinates normalized to 0..1
    Vector3 assignPosition(Vector3 worldPosition)
    {
        Vector3 Position = Camera.main.WorldToScreenPoint(worldPosition);
        // Pixels become fractions: pixel (960, 540) on a 1920 by 1080 screen becomes (0.5, 0.5),
        // while z keeps the distance from the camera.
        Position.y /= Screen.height;
        Position.x /= Screen.width;

        return Position;
    }
    
}
