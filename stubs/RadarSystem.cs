// Stand-in for the first-person asset's radar: a script whose enabled flag the levels switch.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
