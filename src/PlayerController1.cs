/*
 * A component with no behaviour beyond an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController1 : MonoBehaviour {

    public void Main()
{
}
}
