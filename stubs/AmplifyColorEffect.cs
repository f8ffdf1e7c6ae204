// Stand-in for the colour-grading camera effect: there is no renderer, so it is only switched on
// and off.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour {
}
