/*
 * Swaps a laser sprite among the blue, green and red sprites, and shows or hides the laser's
 * GameObject.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public bool isPressed;

    public Sprite blueSprite;
    public Sprite greenSprite;
    public Sprite redSprite;

    public GameObject blueEffect;
    public GameObject greenEffect;
    public GameObject redEffect;

    Main main;
    public UI2DSprite laserSprite;

    // Use this for initialization
    void Awake()
    {
        // Depends on Main.Awake having already set Main.Instance, since Unity does not order Awake
        // across objects by default.
        main = Main.Instance;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetColorBlue()
    {
        laserSprite.sprite2D = blueSprite;
    }

    public void SetColorGreen()
    {
        laserSprite.sprite2D = greenSprite;
    }

    public void SetColorRed()
    {
        laserSprite.sprite2D = redSprite;
    }

    public void LaserActive(bool flag)
    {
        // Hides or shows the whole laser object, not just the sprite.
        laserSprite.gameObject.SetActive(flag);
    }
}
