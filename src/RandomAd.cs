/*
 * Shows one randomly chosen sprite from AdList on this object's Image; the static AdLoaded flag,
 * cleared in Start, stops Update from picking again.
 */
using UnityEngine.UI;
using UnityEngine;

public class RandomAd : MonoBehaviour
{
    public Sprite[] AdList;
    public static int AdNumber;
    public static bool AdLoaded;
    // Use this for initialization
    void Start()
    {
        AdLoaded = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!AdLoaded)
        {
            loadAd();
        }
    }
    void loadAd()
    {
        AdNumber = Random.Range(0, AdList.Length);
        gameObject.GetComponent<Image>().overrideSprite = AdList[AdNumber];
        AdLoaded = true;
    }
}
