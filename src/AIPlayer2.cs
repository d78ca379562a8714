using UnityEngine;

public class AIPlayer2 : MonoBehaviour 
{
	public Transform m_Ball;
	public LayerMask m_BallLayer;
	
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
		Debug.DrawLine(transform.position, m_Ball.transform.position);
		RaycastHit2D hit = Physics2D.Linecast(transform.position, m_Ball.transform.position, m_BallLayer.value);
		float angle = Vector3.Angle(transform.position, hit.transform.position);
		float rotate = Mathf.Sin(angle * Mathf.Deg2Rad) / hit.distance * Mathf.Rad2Deg;
		Debug.Log(hit.transform.name);
		print(angle);
		Debug.Log("La Posicion final sera la suma de " + rotate);
		
		// rotate is never negative: the ball's side picks the way.
		if (m_Ball.position.y < transform.position.y)
		{

			GetComponent<Rigidbody2D>().MovePosition(new Vector2(transform.position.x, transform.position.y - rotate * Time.deltaTime)); 
		}
		else
		{
			GetComponent<Rigidbody2D>().MovePosition(new Vector2(transform.position.x, transform.position.y + rotate * Time.deltaTime));
		}
	}
}
