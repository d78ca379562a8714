using UnityEngine;

public class Player1Movement : MonoBehaviour 
{
	public float m_Speed;
	Rigidbody2D m_Rigid;
	public static Transform m_Player1BallSpawn;
	public Rigidbody2D m_Ball;
	// Use this for initialization
	void Awake ()
	{
		m_Rigid = GetComponent<Rigidbody2D>();
		// The first child of the paddle is the serve spawn point; Score reads it statically, so
		// this must run in Awake before Score.Update.
		m_Player1BallSpawn = this.gameObject.transform.GetChild(0).transform;
		Debug.Log(m_Player1BallSpawn.name);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float verticalMovement = Input.GetAxis("Vertical");
		float vertical2Movement = Input.GetAxis("VerticalGamepad");

		// Keyboard and gamepad axes are applied separately, so holding both adds their speeds.
		this.gameObject.transform.Translate(0, verticalMovement * m_Speed * Time.deltaTime, 0);
		this.gameObject.transform.Translate(0, vertical2Movement * m_Speed * Time.deltaTime, 0);

		
		// Player 1 serves while a point is pending: only a press of Space, or of the first gamepad's
		// button 0, starts play and adds the force.
		if (Score.m_Died)
		{
			if (Input.GetKeyDown(KeyCode.Space)) 
			{
				Score.m_HasStarted = true;
				// The force's y also includes the paddle's height. Example: paddle at (-8, 2) with speed
				// 300 gives force (300, 302).
				m_Ball.AddForce(new Vector3(Score.m_BallSpeed, this.gameObject.transform.position.y + Score.m_BallSpeed, this.gameObject.transform.position.z));
			}
		}
		if (Score.m_Died)
		{
			if (Input.GetKeyDown(KeyCode.Joystick1Button0)) 
			{
				Score.m_HasStarted = true;
				// Same serve as the Space key, for the first gamepad's button 0.
				m_Ball.AddForce(new Vector3(Score.m_BallSpeed, this.gameObject.transform.position.y + Score.m_BallSpeed, this.gameObject.transform.position.z));
			}
		}

	}
}
