// Stand-in for the Google Cardboard SDK's Cardboard component: only the VR mode switch that src/ sets.
using UnityEngine;

public class Cardboard : MonoBehaviour {
	public bool VRModeEnabled;
}
