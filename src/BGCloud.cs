/*
 * Drifts a background cloud left at a random speed; once its local x drops below MinX, a coroutine
 * waits, mirrors its world x across zero and picks a new speed. A flag set by the coroutine stops
 * Update from starting a second reset while the cloud is still past MinX.
 */
using System;
using System.Collections;
using UnityEngine;

public class BGCloud : MonoBehaviour
{
    public float Speed = 0.05f;
    public float MinSpeed = 0.02f;
    public float MinX = -0.7f;
    private bool mResetStarted;
    private float mSpeed;

    // Update is called once per frame
    private void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * mSpeed);

        if (transform.localPosition.x < MinX)
        {
            ReauestForReset();
        }
    }

    private void Start()
    {
        NewSpeed();
    }

    private void ReauestForReset()
    {
        if (!mResetStarted)
        {
            StartCoroutine(Reset());
        }
    }

    private IEnumerator Reset()
    {
        mResetStarted = true;
        // The integer overload excludes its maximum, so this waits 1 or 2 seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(1, 3));
        transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
        NewSpeed();
        yield return new WaitForSeconds(1);
        mResetStarted = false;
    }

    private void NewSpeed()
    {
        mSpeed = UnityEngine.Random.Range(MinSpeed, Speed);
    }
}
