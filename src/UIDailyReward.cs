/*
 * Declares a component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class UIDailyReward : MonoBehaviour {
    private void Start() {
    }

    private void Update() {
    }
}
