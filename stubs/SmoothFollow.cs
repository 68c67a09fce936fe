// Stand-in for SmoothFollow, the camera-follow script of Unity's Standard Assets: the game only
// names its type, so it is an empty script here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
