/*
 * Holds a player1 reference and lets callers activate or deactivate any GameObject.
 */
using UnityEngine;

using BitGymSDK;
using BitGymMotionSDK;

public class Director : MonoBehaviour
{
    public GameObject player1;

    // Use this for initialization
    void Start()
    {

    }

    public void SetEnabledState(GameObject target, bool enabledState)
    {
        target.SetActive(enabledState);
    }

}
