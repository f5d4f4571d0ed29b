// Stand-in for the Joystick Pack asset (Joystick): the stick's Horizontal and Vertical values in
// [-1, 1]; no touch handling, the start (host/) sets them from its typed input.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal { get; set; }
    public float Vertical { get; set; }
}
