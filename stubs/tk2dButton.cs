// Stand-in for the 2D Toolkit button (tk2dButton): a plain behaviour. The host calls the method its
// click would call.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
