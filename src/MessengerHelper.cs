/*
 * Survives scene loads and calls OVRMessenger.Cleanup whenever the component is disabled.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour {

    private void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public void OnDisable() {
        OVRMessenger.Cleanup();
    }

}
