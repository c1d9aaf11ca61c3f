using UnityEngine;

/// <summary>
/// Loading spinner: turns its object by rotateSpeed degrees about z every frame.
/// </summary>
public class simplerotate : MonoBehaviour
{
    public float rotateSpeed = 1;

    void Update()
    {
        transform.Rotate(0, 0, rotateSpeed);
    }
}
