/*
 * Drives the race flow for the player car. It waits for the countdown in Starting to raise its
 * static flags, then turns on the opponents' AI controllers and afterwards hands control back to
 * the player. Trigger contacts move the race on: a checkpoint reveals the finish line, the finish
 * slows and then freezes time before showing a result panel, and a fail trigger shows the fail
 * panel.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour
{

    public RCC_AICarController[] farmula;
    public RCC_AICarController[] cars;
    public RCC_UIController[] btns;
    public GameObject finishLine;
    public GameObject levelComplete;
    public GameObject levelFail;
    public GameObject ReviewPanel;
    public RCC_Camera myCam;
    public static PlayerScript Instance;
    public static bool isFail;
    // Use this for initialization
    void Start()
    {
        // Instance and isFail are static, so they are set here where other scripts can reach them.
        Instance = this;
        isFail = false;
        finishLine.SetActive(false);
         btns[1].enabled=false;
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared at once so the AI is enabled only once per countdown. The indices
        // match the entries LevelsMaking activated for the same level number.
        if (Starting.isStart)
        {
            Starting.isStart = false;
            if (MainMenu.levelNo == 1)
            {
                farmula[1].enabled = true;
                farmula[2].enabled = true;
                
            }
            else if(MainMenu.levelNo == 3)
            {
                farmula[1].enabled = true;
                farmula[2].enabled = true;
                farmula[0].enabled = true;
                farmula[3].enabled = true;
            }
            else if (MainMenu.levelNo == 2)
            {
                cars[1].enabled = true;
                cars[2].enabled = true;
            }
            else if(MainMenu.levelNo == 4)
            {
                cars[1].enabled = true;
                cars[2].enabled = true;
                cars[0].enabled = true;
                cars[3].enabled = true;
            }
        }

        if (Starting.isPlayerStart)
        {
            Starting.isPlayerStart = false;
            btns[2].pressing = false;
            btns[1].enabled = true;
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which is what allows the waits
    /// below.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("checkpoint"))
        {
            finishLine.SetActive(true);
        }
        else if (col.gameObject.CompareTag("finish"))
        {
            btns[2].pressing = true;
            myCam.playerCar = null;
            Time.timeScale = 0.5f;
            // WaitForSeconds counts scaled time, so at a time scale of 0.5 this 1.5 second wait
            // lasts about 3 real seconds before time freezes.
            yield return new WaitForSeconds(1.5f);
            Time.timeScale = 0f;
            if (!isFail)
            {
                // Levels 1 and 3 show ReviewPanel instead of levelComplete. The ad call is made
                // only while the Removeads key reads 0, which is also what GetInt returns when the
                // key was never stored.
                if (MainMenu.levelNo == 1 || MainMenu.levelNo == 3)
                {
                    ReviewPanel.SetActive(true);
                    if (PlayerPrefs.GetInt("Removeads") == 0)
                    {
                        AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
                    }
                }
                else
                {
                    levelComplete.SetActive(true);
                    if (PlayerPrefs.GetInt("Removeads") == 0)
                    {
                        AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
                    }
                }              
            }
            else if (isFail)
            {
                levelFail.SetActive(true);
            }

        }

        if (col.gameObject.CompareTag("fail"))
        {
            yield return new WaitForSeconds(0.5f);
            Time.timeScale = 0;
            levelFail.SetActive(true);
        }
    }

}
