using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public GameObject m_Player2;
	// Use this for initialization
	void Start () 
	{
		// The scene is assumed to start with the AI enabled, so only the two-player case needs
		// switching.
		if (!MenuSelector.m_IsSinglePlayer)
		{
			m_Player2.GetComponent<Player2Movement>().enabled = true;
			m_Player2.GetComponent<AIPlayer2>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
