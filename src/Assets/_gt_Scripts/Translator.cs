/*
 * Swaps sprites to Russian versions: Awake stores the last-awoken instance in a static field, and
 * Russian assigns ruSprites[a] to ruSpriteRend[a] by index.
 */
using UnityEngine;

public class Translator : MonoBehaviour
{

    public Sprite[] ruSprites;
    public SpriteRenderer[] ruSpriteRend;

    public static Translator instance;

    private void Awake()
    {
        instance = this;
    }

    public void English()
    {
        
    }

    public void Russian()
    {
        for (int a = 0; a < ruSpriteRend.Length; a++)
        {
            ruSpriteRend[a].sprite = ruSprites[a];
        }
    }

}
