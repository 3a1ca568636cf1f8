/*
 * Places the player and camera on the spawn point for the chosen level. spawnPoints is indexed
 * from zero, so levelNo 3 uses spawnPoints[2], and the array needs an entry for every level.
 */
using UnityEngine;

public class PlayerSpawnsPoint : MonoBehaviour
{

    public GameObject Player;
    public GameObject[] spawnPoints;
    public GameObject cam;
    // Use this for initialization
    void Start()
    {
        PlayerSpawn();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void PlayerSpawn()
    {
        Player.transform.position = spawnPoints[MainMenu.levelNo - 1].transform.position;
        Player.transform.rotation = spawnPoints[MainMenu.levelNo - 1].transform.rotation;

        cam.transform.position = spawnPoints[MainMenu.levelNo - 1].transform.position;
        cam.transform.rotation = spawnPoints[MainMenu.levelNo - 1].transform.rotation;
    }
}
