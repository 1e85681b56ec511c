/*
 * Applies pickups to the object it sits on. On a trigger contact it checks the other collider's
 * tag, applies the matching effect, destroys the pickup and plays the pickup sound at this
 * position. Health pickups go through the sibling HealthScript. Rate and weapon pickups change
 * child weaponScript components, and score pickups go to ScoreManagerScript. Start must run before
 * any pickup so that the health cap is recorded.
 */
using UnityEngine;

public class BonusScript : MonoBehaviour
{
    private float Hp;
    /// <summary>
    /// Health cap, read from HealthScript once in Start; healing never raises health above it.
    /// </summary>
    private float MaxHp;
    public AudioClip takeBonus;
    private int ScoreValue = 100;
    private string Message = "WEAPON UPGRADE";

    void Start()
    {
        Hp = GetComponent<HealthScript>().Health;
        MaxHp = Hp;
    }

    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.CompareTag("HealthBooster"))
        {
            // Int overload of Random.Range heals 10 to 29, because the upper bound is excluded.
            Hill(Random.Range(10, 30));
            Destroy(otherCollider.gameObject);
            AudioSource.PlayClipAtPoint(takeBonus, transform.position);
        }

        if (otherCollider.CompareTag("RateBooster"))
        {
            SpecialEffectsHelper.Instance.ColorLocalMessage(Message, Color.red, transform.position);
            increaseRate();
            Destroy(otherCollider.gameObject);
            AudioSource.PlayClipAtPoint(takeBonus, transform.position);
        }

        if (otherCollider.CompareTag("WeaponBooster"))
        {
            SpecialEffectsHelper.Instance.ColorLocalMessage(Message, Color.blue, transform.position);
            LevelUpWeapon();
            Destroy(otherCollider.gameObject);
            AudioSource.PlayClipAtPoint(takeBonus, transform.position);
        }

        if (otherCollider.CompareTag("ScoreBooster"))
        {
            SpecialEffectsHelper.Instance.ScoreTextEffect(ScoreValue, transform.position);
            ScoreManagerScript.AddScore(ScoreValue);
            Destroy(otherCollider.gameObject);
            AudioSource.PlayClipAtPoint(takeBonus, transform.position);
        }
    }

    public void Hill(float hillCount)
    {
        // Health is re-read first so that damage taken since the last heal is kept; a negative
        // amount adds nothing but the cap still applies.
        Hp = GetComponent<HealthScript>().Health;
        if (hillCount >= 0)
        {
            Hp += hillCount;
        }
        if (Hp > MaxHp)
        {
            Hp = MaxHp;
        }
        GetComponent<HealthScript>().Health = Hp;
    }

    void increaseRate()
    {
        foreach (weaponScript w in GetComponentsInChildren<weaponScript>())
        {
            if (w.name == "Weapon1")
            {
                // Dividing by 1.5 scales the value by two thirds on each pickup, so 0.6 becomes
                // 0.4.
                w.shootingRate /= 1.5f;
            }
            // Weapon2 only changes when the stored 2weapons preference is 1.
            if (PlayerPrefs.GetInt("2weapons") == 1 && w.name == "Weapon2")
            {
                w.shootingRate /= 1.5f;
            }
        }
    }

    void LevelUpWeapon()
    {
        foreach (weaponScript w in GetComponentsInChildren<weaponScript>())
        {
            if (w.name == "Weapon1")
            {
                w.Damage += 1;
                w.levelOfWeapon += 1;
            }
            if (PlayerPrefs.GetInt("2weapons") == 1 && w.name == "Weapon2")
            {
                w.Damage += 1;
                w.levelOfWeapon += 1;
            }
        }
    }

    /// <summary>
    /// Maps a world point to screen pixels, then divides by the screen size, so x and y come out as
    /// fractions of the screen.
    /// </summary>
    Vector3 assignPosition(Vector3 worldPosition)
    {
        Vector3 relativePosition;
        relativePosition = Camera.main.WorldToScreenPoint(worldPosition);
        relativePosition.y /= Screen.height;
        relativePosition.x /= Screen.width;
        return relativePosition;
    }

}
