/*
 * Raises ONClick when a mouse press and release both land on this object's collider.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TapsellPlusSDK
{
    public class ClickHandler : MonoBehaviour
    {
       public event Action ONClick;

        void OnMouseUpAsButton()
        {
            if (ONClick != null) ONClick();
        }
    }
}
