/*
 * Tracking statuses with explicit values from -1 to 3, so the default value 0 is NotDetermined,
 * not Unavailable.
 */
using UnityEngine;

public enum YandexAppMetricaRequestTrackingStatus {
    Unavailable = -1,
    NotDetermined = 0,
    Restricted = 1,
    Denied = 2,
    Authorized = 3
}
