/*
 * Declares a delegate type for methods that take a YandexAppMetricaConfig and return nothing.
 */
using UnityEngine;

public delegate void ConfigUpdateHandler (YandexAppMetricaConfig config);
