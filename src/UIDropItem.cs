/*
 * Base for UI items that fly to a target point. Drop places the item, resets its scale, and
 * ensures a CanvasGroup that blocks no input. It stores the target and the callback, then starts
 * Collect. Collect fades the item in, moves it along a curved path, fades it out and deactivates
 * it. Claim then runs the callback and returns the item to UIItemDropedManager's pool.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIDropItem : MonoBehaviour
{
    public float TravelTime;
    public float DistanceDeviationFactor;
    private CanvasGroup OpacityGroup;
    private Vector3 mDestination;
    private System.Action mAction;
    public Vector3 Destination
    {
        get { return mDestination; }
    }

    public void Drop(Vector3 dropPosition, Vector3 destionation, System.Action action)
    {
        transform.position = dropPosition;
        transform.localScale = new Vector3(1,1,1);  
        gameObject.SetActive(true);
        if (OpacityGroup == null)
        {
            OpacityGroup = gameObject.AddComponent<CanvasGroup>();
        }

        OpacityGroup.blocksRaycasts = false;
        OpacityGroup.interactable = false;
        OpacityGroup.alpha = 0;
        mDestination = destionation;
        mAction = action;
        StartCoroutine(Collect());
    }

    private IEnumerator Collect()
    {
        // Alpha rises by 0.2 every 0.03 s of unscaled time, so the fade-in takes about five steps.
        while (OpacityGroup.alpha < 1)
        {
            OpacityGroup.alpha += 0.2f;
            yield return new WaitForSecondsRealtime(0.03f);
        }
        
        Vector3 startPos = transform.position;
        
        // The path is start + v*t + k*perp*t*(T - t). The sideways term is zero at t = 0 and t = T
        // and largest at T/2, so the item bows away from the straight line. Perpendicular uses
        // only the x and y of the direction, so the bow lies in the XY plane.
        Vector2 deviationSpeed = Vector2.Perpendicular(mDestination - startPos) / TravelTime;
        Vector3 speedVector = (mDestination - startPos) / TravelTime;  
        Vector3 orthoVector = new Vector3(deviationSpeed.x * DistanceDeviationFactor,
            deviationSpeed.y * DistanceDeviationFactor, 0);
     float  ElpesedTime = 0;
        // The do-while runs at least one step. Because the last step can pass TravelTime, the item
        // ends at or slightly beyond the destination.
        do
        {
            ElpesedTime += Time.deltaTime;
            transform.position = startPos + speedVector * ElpesedTime + orthoVector * ElpesedTime * (TravelTime - ElpesedTime);
            yield return new WaitForEndOfFrame();
        } while (ElpesedTime < TravelTime);

        while (OpacityGroup.alpha > 0)
        {
            OpacityGroup.alpha -= 0.2f;
            yield return new WaitForSecondsRealtime(0.01f);
        }
        gameObject.SetActive(false);
        Claim();

    }

    private void Claim()
    {
        // mAction is invoked without a null check, so Drop needs a non-null callback.
        mAction();
        UIItemDropedManager.Instance.BackToPool(this);
    }
}
