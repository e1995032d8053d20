/*
 * Runs one smoke puff: Start tints its sprite from the "bird" PlayerPrefs index, and Update
 * shrinks it every frame until it destroys itself.
 */
using UnityEngine;

public class smoke : MonoBehaviour
{



    float opacity = 255;
    float opacityRate = 2;

    Vector3 size = new Vector3(1, 1, 1);
    float sizeRate = 2;

    Color purpleColor = new Color(0.1922f, 0.6040f, 0.9921f, 1);
    Color cockColor = new Color(0.1216f, 0.4431f, 0.2706f, 1);
    Color polyColor = new Color(0.9333f, 0.0667f, 0.0667f, 1);
    Color pinkyColor = new Color(0.8902f, 0.6353f, 0.1020f, 1);
    Color yellowColor = new Color(1, 0, 0.5922f, 1);
    Color crowColor = new Color(0.1216f, 0.2314f, 0.1412f, 1);

    // Use this for initialization
    void Start()
    {

        // Indexes outside 0 to 5 keep the sprite's own color.
        if (PlayerPrefs.GetInt("bird") == 0)
            GetComponent<SpriteRenderer>().color = purpleColor;
        else if (PlayerPrefs.GetInt("bird") == 1)
            GetComponent<SpriteRenderer>().color = cockColor;
        else if (PlayerPrefs.GetInt("bird") == 2)
            GetComponent<SpriteRenderer>().color = polyColor;
        else if (PlayerPrefs.GetInt("bird") == 3)
            GetComponent<SpriteRenderer>().color = pinkyColor;
        else if (PlayerPrefs.GetInt("bird") == 4)
            GetComponent<SpriteRenderer>().color = yellowColor;
        else if (PlayerPrefs.GetInt("bird") == 5)
            GetComponent<SpriteRenderer>().color = crowColor;
    }

    // Update is called once per frame
    void Update()
    {
        // The scale is applied before shrinking, so the first frame shows full size.
        transform.localScale = size;
        // Shrinks by 2 per second from 1, so a puff lasts about half a second.
        size.x -= Time.deltaTime * sizeRate;
        size.y -= Time.deltaTime * sizeRate;
        size.z -= Time.deltaTime * sizeRate;

        if (size.x <= 0)
            Destruct();
    }


    public void Destruct()
    {
        Destroy(this.gameObject);
    }



}
