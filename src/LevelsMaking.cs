/*
 * At scene load, reads the mode and level number chosen in MainMenu and sets up the track to
 * match. It switches on the opponent car objects for that level, sets the scene skybox, and swaps
 * the texture and tint on two tree materials. Selection also records in three static flags which
 * kind of race was set up, so other scripts can read it. The flags are cleared first in Awake so a
 * value from an earlier scene does not carry into this one. With a mode or level that matches no
 * branch, no objects are switched on and all three flags stay false.
 */
using UnityEngine;

public class LevelsMaking : MonoBehaviour
{

    /*********************************************************
     * Each Level Cars References
     ******************************/
    //level1
    public GameObject[] L1_FarmulaCars;
    //level2
    public GameObject[] L2_FarmulaCars;
    //level3
    public GameObject[] L3_FarmulaCars;
    //level4
    public GameObject[] L4_FarmulaCars;

    //level1
    public GameObject[] L1_Cars;
    //level2
    public GameObject[] L2_Cars;
    //level3
    public GameObject[] L3_Cars;
    //level4
    public GameObject[] L4_Cars;
    /// <summary>
    /// L1_ to L4_ arrays are picked by mode (Sea, Mountain, Desert, Stadiam), not by level number;
    /// the level number picks which entries get activated.
    /// </summary>
    [Space]
    /*********************************************************
    * Each Level Skies References
    ******************************/
    public Material blueSky;
    public Material snowSky;
    public Material desertSky;
    [Space]
    /*********************************************************
    * Each Level Textures References
    ******************************/
    public Material tree1;
    public Material tree2;
    public Texture tree1Green;
    public Texture tree1Snow;
    public Texture tree2Green;
    public Texture tree2Snow;
    /// <summary>
    /// Tints written into the tree materials: the S pair for Mountain mode, the G pair for every
    /// other mode. The initializers are only defaults, and values set in the inspector replace
    /// them.
    /// </summary>
    public Color tree1S = Color.black;
    public Color Tree1G = Color.blue;
    public Color Tree2S = Color.blue;
    public Color Tree2G = Color.blue;
    [Space]

    // Public INT/BOOL (Not Constant) 
    public static bool isFarmula;
    public static bool isCar1;
    public static bool isCar2;

    // Use this for initialization
    void Awake()
    {
        // Cleared before Selection runs because static fields keep their values across scene
        // loads.
        isFarmula = false;
        isCar1 = false;
        isCar2 = false;
        // Awake runs before any Start in the scene, so the cars and flags are in place before
        // other scripts begin.
        Selection();
        Selection_Sky();
        Selection_TreeTextures();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every mode follows the same four-level pattern on its own pair of arrays. Odd levels use the
    /// formula array and set isFarmula, while even levels use the car array. Levels 1 and 2 switch
    /// on entries 1 and 2 only, and levels 3 and 4 switch on all four entries. Level 2 sets isCar1
    /// and level 4 sets isCar2. Each array used must hold at least four entries. The method only
    /// activates objects, so entries it does not touch keep whatever active state the scene gave
    /// them.
    /// </summary>
    private void Selection()
    {
        if (MainMenu.myMode == MainMenu.mode.Sea)
        {
            if (MainMenu.levelNo == 1)
            {
                // Two opponents: only indices 1 and 2 are turned on, and entries 0 and 3 are left
                // as they are.
                L1_FarmulaCars[1].SetActive(true);
                L1_FarmulaCars[2].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 2)
            {
                L1_Cars[1].SetActive(true);
                L1_Cars[2].SetActive(true);
                isCar1 = true;
            }
            else if (MainMenu.levelNo == 3)
            {
                // Level 3 is the full grid, with all four formula entries active.
                L1_FarmulaCars[0].SetActive(true);
                L1_FarmulaCars[1].SetActive(true);
                L1_FarmulaCars[2].SetActive(true);
                L1_FarmulaCars[3].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 4)
            {
                L1_Cars[0].SetActive(true);
                L1_Cars[1].SetActive(true);
                L1_Cars[2].SetActive(true);
                L1_Cars[3].SetActive(true);
                isCar2 = true;
            }
        }
        else if (MainMenu.myMode == MainMenu.mode.Mountain)
        {
            if (MainMenu.levelNo == 1)
            {
                L2_FarmulaCars[1].SetActive(true);
                L2_FarmulaCars[2].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 2)
            {
                L2_Cars[1].SetActive(true);
                L2_Cars[2].SetActive(true);
                isCar1 = true;
            }
            else if (MainMenu.levelNo == 3)
            {
                L2_FarmulaCars[0].SetActive(true);
                L2_FarmulaCars[1].SetActive(true);
                L2_FarmulaCars[2].SetActive(true);
                L2_FarmulaCars[3].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 4)
            {
                L2_Cars[0].SetActive(true);
                L2_Cars[1].SetActive(true);
                L2_Cars[2].SetActive(true);
                L2_Cars[3].SetActive(true);
                isCar2 = true;
            }
        }
        else if (MainMenu.myMode == MainMenu.mode.Desert)
        {
            if (MainMenu.levelNo == 1)
            {
                L3_FarmulaCars[1].SetActive(true);
                L3_FarmulaCars[2].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 2)
            {
                L3_Cars[1].SetActive(true);
                L3_Cars[2].SetActive(true);
                isCar1 = true;
            }
            else if (MainMenu.levelNo == 3)
            {
                // Example: Desert with levelNo 3 lands here, activating L3_FarmulaCars[0] to [3]
                // and setting isFarmula.
                L3_FarmulaCars[0].SetActive(true);
                L3_FarmulaCars[1].SetActive(true);
                L3_FarmulaCars[2].SetActive(true);
                L3_FarmulaCars[3].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 4)
            {
                L3_Cars[0].SetActive(true);
                L3_Cars[1].SetActive(true);
                L3_Cars[2].SetActive(true);
                L3_Cars[3].SetActive(true);
                isCar2 = true;
            }
        }
        else if (MainMenu.myMode == MainMenu.mode.Stadiam)
        {
            // Stadiam pairs with the L4_ arrays.
            if (MainMenu.levelNo == 1)
            {
                L4_FarmulaCars[1].SetActive(true);
                L4_FarmulaCars[2].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 2)
            {
                L4_Cars[1].SetActive(true);
                L4_Cars[2].SetActive(true);
                isCar1 = true;
            }
            else if (MainMenu.levelNo == 3)
            {
                L4_FarmulaCars[0].SetActive(true);
                L4_FarmulaCars[1].SetActive(true);
                L4_FarmulaCars[2].SetActive(true);
                L4_FarmulaCars[3].SetActive(true);
                isFarmula = true;
            }
            else if (MainMenu.levelNo == 4)
            {
                L4_Cars[0].SetActive(true);
                L4_Cars[1].SetActive(true);
                L4_Cars[2].SetActive(true);
                L4_Cars[3].SetActive(true);
                isCar2 = true;
            }
        }
    }


    /// <summary>
    /// Mountain gets snowSky, Desert gets desertSky, and every other mode, Sea and Stadiam
    /// included, falls back to blueSky.
    /// </summary>
    private void Selection_Sky()
    {
        // this function actually use to change the skies..... :')

        if (MainMenu.myMode == MainMenu.mode.Mountain)
        {
            // RenderSettings.skybox applies to the whole active scene, so only one sky shows at a
            // time.
            RenderSettings.skybox = snowSky;
        }
        else if (MainMenu.myMode == MainMenu.mode.Desert)
        {
            RenderSettings.skybox = desertSky;
        }
        else
        {
            RenderSettings.skybox = blueSky;
        }
    }

    /// <summary>
    /// Both trees switch together: Mountain gets the snow textures and S tints, and every other
    /// mode gets the green textures and G tints.
    /// </summary>
    private void Selection_TreeTextures()
    {
        if (MainMenu.myMode == MainMenu.mode.Mountain)
        {
            //Mountain Mode Tree Snow Textures
            tree1.mainTexture = tree1Snow;
            // Changing a Material here changes it for every renderer that shares that material.
            tree2.mainTexture = tree2Snow;
            tree1.color = tree1S;
            tree2.color = Tree2S;
        }
        else
        {
            //Other Modes Tree Green Texures
            tree1.mainTexture = tree1Green;
            tree2.mainTexture = tree2Green;
            tree1.color = Tree1G;
            tree2.color = Tree2G;
        }
    }
}
