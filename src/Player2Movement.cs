/*
 * Moves the right paddle up and down from two input axes and serves the ball leftward after player
 * 1 scores. Awake publishes the paddle's first child as the static spawn point that Score uses to
 * place the ball.
 */
using UnityEngine;

public class Player2Movement : MonoBehaviour 
{
	public float m_Speed;
	Rigidbody2D m_Rigid;
	public static Transform m_Player2BallSpawn;
	public Rigidbody2D m_Ball;
	// Use this for initialization
	void Awake ()
	{
		m_Rigid = GetComponent<Rigidbody2D>();
		// GetChild(0) requires at least one child; without one, Awake throws.
		m_Player2BallSpawn = this.gameObject.transform.GetChild(0).transform;
		Debug.Log(m_Player2BallSpawn.name);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float verticalMovement = Input.GetAxis("Vertical2");
		float vertical2Movement = Input.GetAxis("Vertical2Gamepad");

		this.gameObject.transform.Translate(0, verticalMovement * m_Speed * Time.deltaTime, 0);
		this.gameObject.transform.Translate(0, vertical2Movement * m_Speed * Time.deltaTime, 0);

		
		// Serves only the ball waiting here after player 1 scored; Space is
		// shared with player 1.
		if (Score.m_Died && Score.m_IsRight && Input.GetKeyDown(KeyCode.Space)) 
		{
			Score.m_HasStarted = true;
			// A negative x sends the ball toward player 1, and y adds the paddle's height. For
			// example, paddle y 1 and speed 300 give (-300, 301).
			m_Ball.AddForce(new Vector3(-Score.m_BallSpeed, this.gameObject.transform.position.y + Score.m_BallSpeed, this.gameObject.transform.position.z));
		}
		if (Score.m_Died && Score.m_IsRight && Input.GetKeyDown(KeyCode.Joystick2Button0)) 
		{
			Score.m_HasStarted = true;
			m_Ball.AddForce(new Vector3(-Score.m_BallSpeed, this.gameObject.transform.position.y + Score.m_BallSpeed, this.gameObject.transform.position.z));
		}
	}
}
