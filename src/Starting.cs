/*
 * Runs a start countdown that shows 3, 2, 1 and Go for one second each. It then raises two static
 * flags that PlayerScript polls and clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Starting : MonoBehaviour
{
    //Reference of three
    public GameObject _3;
    //Reference of two
    public GameObject _2;
    //Reference of one
    public GameObject _1;
    //Refernce of go
    public GameObject _Go;

    public GameObject goSound;
    public GameObject gameSound;
    public static bool isStart;
    public static bool isPlayerStart;
    // Use this for initialization
    void Start()
    {
        
        // Static flags keep their values across scene loads, so they are cleared before the
        // countdown begins.
        isStart = false;
        isPlayerStart = false;
        StartCoroutine(loadStart());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator loadStart()
    {
        _3.SetActive(true);
        _2.SetActive(false);
        _1.SetActive(false);
        _Go.SetActive(false);
        goSound.SetActive(true);
        yield return new WaitForSeconds(1);
        _3.SetActive(false);
        _2.SetActive(true);
        _1.SetActive(false);
        _Go.SetActive(false);
        yield return new WaitForSeconds(1);
        _3.SetActive(false);
        _2.SetActive(false);
        _1.SetActive(true);
        _Go.SetActive(false);
        yield return new WaitForSeconds(1);
        _3.SetActive(false);
        _2.SetActive(false);
        _1.SetActive(false);
        _Go.SetActive(true);
        yield return new WaitForSeconds(1);
        _3.SetActive(false);
        _2.SetActive(false);
        _1.SetActive(false);
        _Go.SetActive(false);
        gameSound.SetActive(true);
        // At a time scale of 1, isStart rises four seconds after the countdown starts and
        // isPlayerStart one second later, so opponents move off before the player does.
        isStart = true;
        yield return new WaitForSeconds(1);
        isPlayerStart = true;
    }
}
