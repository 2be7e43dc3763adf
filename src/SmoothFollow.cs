/*
 * Places the camera behind and above a target tagged Player, easing its yaw and height, aiming at
 * the target with a fixed pitch and optionally adding a periodic vertical shake. Update first
 * turns the camera by the Mouse X axis. After 0.6 s the coroutine zeroes rotationDamping, so from
 * then on only that input turns the orbit.
 */
using UnityEngine;
using System.Collections;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float angle;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float viewAngle = 24f;
    public bool shakeNow;
    float shakeAmount = 0.0015f;
    float shakeTime = 0.5f;
    public bool canShake;

    // Use this for initialization
    void Start()
    {
        // This throws if nothing is tagged Player, since FindGameObjectWithTag then returns null.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        StartCoroutine(WaitForPlayerActivation());
    }
    public float sensitivity = 2.0f;

    void Update()
    {
        float ang = ControlFreak2.CF2Input.GetAxis("Mouse X");
        transform.Rotate(new Vector3(0, ang * sensitivity * Time.deltaTime, 0));
    }
    void LateUpdate()
    {
        if (!target)
            return;

        float wantedRotationAngle = target.eulerAngles.y + angle;
        float wantedHeight = target.position.y + height;


        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;


        // At 60 fps with damping 3, each frame covers 5% of the remaining angle; with damping 0
        // the yaw stays where Update left it.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);


        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;


        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.LookAt(target);
        // This replaces the pitch from LookAt, so the tilt stays at viewAngle whatever the height.
        transform.localEulerAngles = new Vector3(viewAngle, transform.localEulerAngles.y, transform.localEulerAngles.z);

        if (canShake)
            CameraShake();


    }
    void CameraShake()
    {
        if (shakeNow == true)
        {
            transform.localPosition += Vector3.up * shakeAmount;
        }

        // Each cycle is 0.5 s still, then 0.5 s of 0.0015 upward nudges per frame, then a reset.
        // LateUpdate rewrites the position every frame, so the nudges don't accumulate.
        shakeTime -= Time.deltaTime;
        if (shakeTime <= 0)
        {
            shakeNow = true;
            if (shakeTime <= -0.5f)
            {
                shakeNow = false;
                shakeTime = 0.5f;
            }
        }
    }
    IEnumerator WaitForPlayerActivation()
    {

        yield return new WaitForSeconds(0.6f);
        rotationDamping = 0;
    }
}
