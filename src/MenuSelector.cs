/*
 * Menu buttons store the single-player choice in a static flag, which GameManager reads, then load
 * scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSelector : MonoBehaviour 
{
	public static bool m_IsSinglePlayer = false;

	public void SinglePlayer()
	{
		m_IsSinglePlayer = true;
		SceneManager.LoadScene(1);
	}
	public void MultiPlayer()
	{
		m_IsSinglePlayer = false;
		SceneManager.LoadScene(1);
	}
}
