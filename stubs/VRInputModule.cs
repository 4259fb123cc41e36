// Stand-in for the VR headset's input module: there is no headset here, so it only has the
// enabled switch that the game turns on and off.
using UnityEngine;

public class VRInputModule : Behaviour { }
