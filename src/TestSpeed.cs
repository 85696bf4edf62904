/*
 * Moves this object from pointA toward pointB as a projectile timed to take `time` seconds under
 * gravity g.
 */
using UnityEngine;

public class TestSpeed : MonoBehaviour
{
    public Transform pointA;
    public Transform pointB;

    private Vector3 speed;

    private Vector3 Gravity;

    public float time = 3;

    public float g = -10;

    private float delta = 0;

    // Use this for initialization
    void Start()
    {
        transform.position = pointA.position;

        // Vertical speed solves Δy = v·t + ½g·t²: with equal heights, time 3 and g -10 it is 15,
        // and 15·3 − 45 = 0.
        speed = new Vector3((pointB.position.x - pointA.position.x) / time, (pointB.position.y - pointA.position.y) / time - 0.5f * g * time, (pointB.position.z - pointA.position.z) / time);

        Gravity = Vector3.zero;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Gravity.y = g * (delta += Time.fixedDeltaTime);

        // Translate uses local axes, so the path matches world space only while the object is
        // unrotated.
        transform.Translate(speed * Time.fixedDeltaTime);

        transform.Translate(Gravity * Time.fixedDeltaTime);
    }
}
