using UnityEngine;

/// <summary>
/// Spins a checkpoint by rotateSpeed degrees every frame, so the speed depends on frame rate.
/// </summary>
public class RotateCheckpoint : MonoBehaviour
{
    public bool rotateX;
    public bool rotateY;
    public bool rotateZ;

    public float rotateSpeed = 2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        rotateMethod();
    }

    /* Rotate Checkpoints of Cars Levels yaha se
     * */
    void rotateMethod()
    {
        // Only one axis is used; X beats Y, and Y beats Z.
        if (rotateX)
        {
            transform.Rotate(rotateSpeed, 0, 0);
        }
        else if (rotateY)
        {
            transform.Rotate(0, rotateSpeed, 0);
        }
        else if (rotateZ)
        {
            transform.Rotate(0, 0, rotateSpeed);
        }
    }
}
