/*
 * Drives the main-menu canvas by showing and hiding its numbered child panels, saving the player's
 * choices in static fields that outlive this scene, and starting the game scene. Start preloads
 * build index 2 with activation held back, sets the sound toggles and banners, and reopens the
 * panel picked by whichever isNext flag is set. UI buttons call MenuSelection with a string key,
 * which switches panels, sets mode, level, sound or control, or starts load_Loading. load_Loading
 * needs myAsync from loadLevel, so Start must run before any level button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;



public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Each member pairs with a PlayerPrefs progress key of the same name with a "levels" prefix,
    /// as read in the activeLevelsOrModes methods.
    /// </summary>
    public enum mode
    {
        Sea, Mountain, Desert, Stadiam
    }
    /// <summary>
    /// Stays 0 until a "level1" to "level10" key sets it to 1 to 10. Being static, it keeps its
    /// value through the scene switch but is not saved to disk.
    /// </summary>
    public static int levelNo = 0;
    /// <summary>
    /// 0 when AudioListener.volume is 0 and 1 when it is 1, kept in step by Start and the two sound
    /// keys.
    /// </summary>
    public static int soundNo = 1;
    /// <summary>
    /// 1 is set by "steer", 2 by "tilt" and 3 by "touch".
    /// </summary>
    public static int controlNo = 1; // steer
    public static int carNumber;
    /// <summary>
    /// Set by loadLevel during Start and released by load_Loading; a level key pressed before Start
    /// has run would find it null.
    /// </summary>
    AsyncOperation myAsync;
    AsyncOperation myAsync2;
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject LiveMenu;
    /// <summary>
    /// Static, so the chosen mode carries into the next scene along with levelNo.
    /// </summary>
    public static mode myMode = mode.Sea;
    /// <summary>
    /// Read only in Start, in order 1 to 4, so if several are true only the first one counts.
    /// </summary>
    public static bool isNext1 = false, isNext2 = false, isNext3 = false, isNext4 = false;

    void Start()
    {
        // The coroutine runs to its first yield at once, so myAsync is assigned before Start goes
        // on.
        StartCoroutine(loadLevel());
        // Only exact volumes 0 and 1 are handled; any other value leaves both toggles and soundNo
        // as they were.
        if (AudioListener.volume == 0)
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            soundNo = 0;
        }
        else if (AudioListener.volume == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            soundNo = 1;
        }
        // LiveMenu shows only on a fresh entry, when no isNext flag asks to reopen a panel.
        if (!isNext1 && !isNext2 && !isNext3 && !isNext4) { LiveMenu.SetActive(true); }

        // PlayerPrefs.GetInt gives 0 for a missing key, so a new player sees these buttons
        // unchanged. With a value of 5 or more, the first button under child 3 becomes
        // interactable and its first child is hidden; the Mountain check does the same for the
        // second button.
        if (PlayerPrefs.GetInt("levelsSea") > 4)
        {
            transform.GetChild(3).transform.GetChild(0).GetComponent<Button>().interactable = true;
            transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelsMountain") > 4)
        {
            transform.GetChild(3).transform.GetChild(1).GetComponent<Button>().interactable = true;
            transform.GetChild(3).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        }
        if (isNext1)
        {
            activeLevelsOrModes1();
        }
        else if (isNext2)
        {
            activeLevelsOrModes2();
        }
        else if (isNext3)
        {
            activeLevelsOrModes3();
        }
        else if (isNext4)
        {
            activeLevelsOrModes4();
        }

        // A missing "Removeads" key also reads as 0, so banners show until the key is set to
        // something else.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.DestroyAdmobBannerAtBottomRight();
            AdsManager.Instance.ShowAdmobBannerAtTopRight();
            AdsManager.Instance.ShowAdmobBannerAtTopLeft();
            AdsManager.Instance.DestroyAdmobBannerAtBottomLeft();
        }

    }

    void Update()
    {


        if (Input.GetKey(KeyCode.Escape))
        {
            if (transform.GetChild(1).gameObject.activeInHierarchy)
            {
            }
        }
    }


    /// <summary>
    /// Called from UI buttons. Keys that match no case still play the click sound and change
    /// nothing else.
    /// </summary>
    public void MenuSelection(string str)
    {
        // Trimming and lowering let " Level1 " match "level1".
        str = str.Trim();
        str = str.ToLower();
        // Plays before the switch, so every key gives the click sound, even "yes", which quits.
        transform.GetComponent<AudioSource>().Play();
        switch (str)
        {
            case "level1":
                levelNo = 1;
                StartCoroutine(load_Loading());
                break;
            case "level2":

                levelNo = 2;
                StartCoroutine(load_Loading());
                break;
            case "level3":

                levelNo = 3;
                StartCoroutine(load_Loading());
                break;
            case "level4":

                levelNo = 4;
                StartCoroutine(load_Loading());
                break;
            case "level5":

                levelNo = 5;
                StartCoroutine(load_Loading());
                break;
            case "level6":
                levelNo = 6;
                StartCoroutine(load_Loading());
                break;
            case "level7":
                levelNo = 7;
                StartCoroutine(load_Loading());
                break;
            case "level8":
                levelNo = 8;
                StartCoroutine(load_Loading());
                break;
            case "level9":
                levelNo = 9;
                StartCoroutine(load_Loading());
                break;
            case "level10":
                levelNo = 10;
                StartCoroutine(load_Loading());
                break;
            // Hides child 1 and shows the mode panel, child 3, which "backfrommode" reverses.
            case "play":
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(3).gameObject.SetActive(true);

                LiveMenu.SetActive(false);
                break;

            // Goes from the level panel, child 2, back to the mode panel, child 3, and removes the
            // bottom-left banner that the mode keys put up.
            case "backfromlevel":
                transform.GetChild(3).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);

                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.DestroyAdmobBannerAtBottomLeft();
                }
                break;
            case "backfrommode":
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);
                LiveMenu.SetActive(true);
                break;
            case "rateus":

                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
                break;

            case "more":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

                break;
            // This key mutes: it sets volume to 0 and shows SoundOff, whose "soundoff" key turns
            // the sound back on, so the pair works as one toggle.
            case "soundon":
                AudioListener.volume = 0;
                soundNo = 0;
                SoundOn.SetActive(false);
                SoundOff.SetActive(true);
                break;
            case "soundoff":
                AudioListener.volume = 1;
                soundNo = 1;
                SoundOn.SetActive(true);
                SoundOff.SetActive(false);
                break;
            case "yes":
                Application.Quit();
                break;
            case "no":
                // Child 5 is opened by "setting", and each control key also closes it after
                // storing controlNo.
                transform.GetChild(5).gameObject.SetActive(false);
                break;
            case "setting":
                transform.GetChild(5).gameObject.SetActive(true);
                break;
            case "steer":
                transform.GetChild(5).gameObject.SetActive(false);
                controlNo = 1;
                break;
            case "tilt":
                transform.GetChild(5).gameObject.SetActive(false);
                controlNo = 2;
                break;
            case "touch":
                transform.GetChild(5).gameObject.SetActive(false);
                controlNo = 3;
                break;
            // Each of the four mode keys stores myMode, hides child 3 and shows the level panel,
            // child 2, where a level key then sets levelNo.
            case "sea":
                myMode = mode.Sea;
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
                }
                break;
            case "mountain":
                myMode = mode.Mountain;
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);

                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
                }
                break;
            case "desert":
                myMode = mode.Desert;
                transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
                }
                break;
            case "stadiam":
                myMode = mode.Stadiam;
                transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
                }
                break;

        }
    }
    /// <summary>
    /// With allowSceneActivation false, Unity loads scene 2 in the background but stops short of
    /// activating it (progress stalls at 0.9), so this coroutine waits until load_Loading releases
    /// it.
    /// </summary>
    IEnumerator loadLevel()
    {
        myAsync = SceneManager.LoadSceneAsync(2);
        myAsync.allowSceneActivation = false;
        yield return myAsync;
    }
    /// <summary>
    /// Hides the level panel and shows child 0, then after a fixed 3 seconds lets the preloaded
    /// scene activate. The scene switch happens at that point whatever load progress has been made,
    /// so levelNo and myMode must already be set.
    /// </summary>
    IEnumerator load_Loading()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.ShowAdmobBannerAtBottomRight();
            AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
        }
        transform.GetChild(2).gameObject.SetActive(false);

        transform.GetChild(0).gameObject.SetActive(true);


        // Real-time seconds scaled by Time.timeScale, so a timeScale of 0 would hold the menu
        // here.
        yield return new WaitForSeconds(3);
        myAsync.allowSceneActivation = true;
    }
    /// <summary>
    /// Reopens a Sea panel from Start. With "levelsSea" at 5 or more the mode panel shows; with 4
    /// or less, e.g. 3, the level panel and bottom-left banner show. Child 1 is hidden in both
    /// cases.
    /// </summary>
    void activeLevelsOrModes1()
    {
        if (PlayerPrefs.GetInt("levelsSea") > 4)
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
            }
        }

    }
    /// <summary>
    /// Same as activeLevelsOrModes1 but reads "levelsMountain".
    /// </summary>
    void activeLevelsOrModes2()
    {
        if (PlayerPrefs.GetInt("levelsMountain") > 4)
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
            }
        }

    }
    /// <summary>
    /// Same as activeLevelsOrModes1 but reads "levelsDesert".
    /// </summary>
    void activeLevelsOrModes3()
    {
        if (PlayerPrefs.GetInt("levelsDesert") > 4)
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
            }
        }

    }
    /// <summary>
    /// Same as activeLevelsOrModes1 but reads "levelsStadiam".
    /// </summary>
    void activeLevelsOrModes4()
    {
        if (PlayerPrefs.GetInt("levelsStadiam") > 4)
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowAdmobBannerAtBottomLeft();
            }
        }

    }

    static Dictionary<string, int> fh = new Dictionary<string, int>();
}
