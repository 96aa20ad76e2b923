/*
 * Moves the object each frame along a direction picked once in Start, and can add gravity as extra
 * per-frame movement.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public float speed = 30f;

    public bool gravity;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;

    private Vector3 dir;

    private void Start()
    {
        // Random angles are used as a vector, normalized, then masked by axis. With the default
        // forward axis, (a,b,c) normalized keeps only its z part.
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
        dir.Scale(axis);
        dir += baseDir;
    }

    void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);

        if (gravity)
        {
            // Gravity is added as a constant displacement per second, so the fall does not speed
            // up.
            transform.Translate(Physics.gravity * Time.deltaTime);
        }
    }
}
