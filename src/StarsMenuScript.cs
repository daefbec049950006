/*
 * On Awake, takes level from worldMenu and checks PlayerPrefs under "level_" + level + "_" +
 * mission, so level 3, mission 2 reads "level_3_2". When that key holds 1, this object's Image
 * sprite is swapped for the stars sprite from Resources. worldMenu must be assigned, with its
 * level already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsMenuScript : MonoBehaviour
{

    public int level;
    public int mission;

    public UnityEngine.UI.Image myImage;

    public WorldMenuLevelScript worldMenu;
    
    void Awake ()
    {
        level = worldMenu.level;
        if (PlayerPrefs.GetInt("level_" + level + "_" + mission, 0) == 1)
        {
            myImage = this.gameObject.GetComponent<Image>();
            myImage.sprite = Resources.Load<Sprite>("stars");
        }
        // Remplacer le sprite si les étoiles sont gagnés
    }
    
    void Start ()
    {
       
    }
}
