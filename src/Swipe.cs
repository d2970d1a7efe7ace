/*
 * Lists one value for no swipe and one for each of four directions.
 */
using UnityEngine;

public enum Swipe { None, Up, Down, Left, Right };
