/*
 * Directions, with FaceUp and FaceDown pinned to 8 and 9.
 */
using UnityEngine;

public enum Orientation
{
    None,

    Left,
    Right,
    Up,
    Down,

    FaceUp = 8,
    FaceDown = 9,
}
