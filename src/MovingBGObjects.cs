/*
 * Scrolls a background object left at a random speed; after it passes the left edge it waits, then
 * moves to the mirrored x at a random height from PosYs with a new speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingBGObjects : MonoBehaviour
{
    public float MaxSpeed = 0.05f;
    public float MinSpeed = 0.05f;
    public float MinAndMaxX = 0.7f;
    public List<float> PosYs = new List<float>();
    private bool mResetStarted;
    private float mSpeed = 0;
    float mYPos;
   
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * mSpeed);
        // Multiplying by its own sign gives the absolute value, so the threshold is always the
        // left edge, whatever the sign of MinAndMaxX.
        if (transform.position.x < -MinAndMaxX*Mathf.Sign(MinAndMaxX))
        {
            ReauestForReset();
        }
    }
    void Start()
    {
        // Adding the starting height keeps PosYs non-empty, so NewSeed has a height to pick.
        PosYs.Add(transform.position.y);
        NewSeed();
    }
    void ReauestForReset()
    {
        // Update calls this on every frame while the object is past the edge; the flag lets only
        // one reset run, and it stays set one second after the move.
        if (!mResetStarted)
        {
            StartCoroutine(Reset());
        }
    }
    IEnumerator Reset()
    {
       
        mResetStarted = true;
        // Integer Random.Range(1, 3) gives a wait of 1 or 2 seconds.
        yield return new WaitForSeconds(Random.Range(1, 3));
        transform.position = new Vector3(-transform.position.x, mYPos, transform.position.z);
        NewSeed();
        yield return new WaitForSeconds(1);
        mResetStarted = false;
    }
    void NewSeed()
    {
        mYPos = PosYs[Random.Range(0, PosYs.Count)];
        mSpeed = Random.Range(MinSpeed, MaxSpeed);
    }
}
