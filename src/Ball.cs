using UnityEngine;

/// <summary>
/// Carries no behaviour of its own; scoring and reset logic live in Score on the ball object.
/// </summary>
public class Ball : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
