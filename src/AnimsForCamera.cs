using UnityEngine;

public class AnimsForCamera : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Score.m_Died is static, so this camera follows whichever Score instance last wrote it.
		GetComponent<Animator>().SetBool("Died", Score.m_Died);
	}

}
