using UnityEngine;

/// <summary>
/// The parts of a Vehicle2D, set in the scene.
/// </summary>
public class Vehicle2DParts : MonoBehaviour
{
	public Wheel2D[] wheels;
}
