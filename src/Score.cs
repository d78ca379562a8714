/*
 * Runs on the ball and keeps the rally state in static flags that the paddle scripts read and
 * write. A goal trigger tagged Left or Right scores for the opposite player, moves the ball to the
 * conceding paddle's spawn and clears m_HasStarted. Until a paddle serves and sets it again,
 * Update holds the ball on that spawn, shows the m_DadleCaña text and sets the mixer's Freq to
 * 0.05.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class Score : MonoBehaviour 
{
	public static bool m_IsRight;
	public static bool m_IsLeft;

	public float m_ScorePlayer1;
	public float m_ScorePlayer2;


	Rigidbody2D m_Rigid;

	public static bool m_HasStarted;
	public static bool m_Died;

	public AudioMixer m_MainAudio;

	public static float m_BallSpeed = 300f;

	public Text m_Player1ScoreText;
	public Text m_Player2ScoreText;
	public Text m_DadleCaña;

	public Transform m_Player1;
	public Transform m_Player2;
	// Use this for initialization
	void Start ()
	{
		m_Rigid = GetComponent<Rigidbody2D>();
		m_HasStarted = false;
		m_Died = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if (m_HasStarted)
		{
			m_Died = false;
			// Once play starts, the speed drops to 1 and stays there, so later serves add a force
			// of 1 plus the paddle's height.
			m_BallSpeed = 1;
			m_DadleCaña.gameObject.SetActive(false);
		}
		else if (!m_HasStarted)
		{
			m_DadleCaña.gameObject.SetActive(true);
			this.transform.position = Player1Movement.m_Player1BallSpawn.transform.position;
			m_Died = true;
		}

		if(m_Died)
		{
			m_MainAudio.SetFloat("Freq", 0.05f);
		}
		else
		{
			m_MainAudio.SetFloat("Freq", 1f);
		}

		// m_IsRight wins over m_IsLeft. Before any goal both are false, so the ball waits at
		// player 1's spawn.
		if (m_Died && m_IsRight)
		{
			this.transform.position = Player2Movement.m_Player2BallSpawn.transform.position;
		}
		else if (m_Died && m_IsLeft)
		{
			this.transform.position = Player1Movement.m_Player1BallSpawn.transform.position;
		}

	}

	void OnTriggerEnter2D(Collider2D _col)
	{
		if (_col.gameObject.tag == "Left")
		{
			Debug.Log(this.gameObject.name + " Ha Colisionado con la Izquierda");
			m_ScorePlayer2++;
			m_Player2ScoreText.text = "" + m_ScorePlayer2;

			this.transform.position = Player1Movement.m_Player1BallSpawn.transform.position;

			m_Died = true;
			m_HasStarted = false;
			m_IsLeft = true;
			m_IsRight = false;
		}
		if (_col.gameObject.tag == "Right")
		{
			Debug.Log(this.gameObject.name + " Ha Collisionado con la Derecha");
			m_ScorePlayer1++;
			m_Player1ScoreText.text = "" + m_ScorePlayer1;

			this.transform.position = Player2Movement.m_Player2BallSpawn.transform.position;

			m_Died = true;
			m_HasStarted = false;
			m_IsRight = true;
			m_IsLeft = false;
		}		
	}

}
