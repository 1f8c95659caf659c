using UnityEngine;

/// <summary>
/// The taxi's controller. HurdleDetection switches its boost (shift) on at a booster and off
/// again 6 seconds later.
/// </summary>
public class VehicleControl : MonoBehaviour {
    public bool shift;

    public void BikeShift(bool on) {
        shift = on;
    }
}
