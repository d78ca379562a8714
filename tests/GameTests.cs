/*
 * Drives the game the way the host does, through Example.Load and Example.Frame, and checks paddle
 * moves, serves, scores and the pending-point signals after chosen frames of input. Play resets
 * Score's static speed and side flags, reloads the menu scene, clicks its button and runs one
 * frame so that Awake and Start have run before any assertion. Each test then works on the Score
 * component and the ball body that Play saved. In the Frame strings, words are axis=value pairs or
 * KeyCode names, and each lasts for one frame.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the jobs stay in this one class and run one after another.
public class GameTests
{
	Score m_Score;
	Rigidbody2D m_Ball;

	// Starts as a fresh game would, clicks the menu button and plays one frame.
	void Play(string button)
	{
		// Static fields outlive a scene reload, so without this reset a test would start with the
		// values left by the one before.
		Score.m_BallSpeed = 300f;
		Score.m_IsLeft = Score.m_IsRight = false;
		Example.Load(button);
		Example.Frame("");
		m_Score = Example.m_Score;
		m_Ball = m_Score.GetComponent<Rigidbody2D>();
	}

	[Fact]
	public void OnePlayerAiMovesPaddle2TowardsTheBall()
	{
		Play("single");
		GameObject player2 = m_Score.m_Player2.gameObject;
		player2.transform.position = new Vector3(8, 3, 0);
		float x = m_Ball.transform.position.x, y = m_Ball.transform.position.y;
		// This is the angle between the vectors from the origin to paddle 2 at (8, 3) and to the
		// ball; 73 is 8² + 3².
		double angle = Math.Acos((8 * x + 3 * y) / Math.Sqrt(73 * (x * x + y * y)));
		// The line from the paddle enters the ball's 0.5 wide box at its right side.
		double distance = (7.75 - x) / (8 - x) * Math.Sqrt((8 - x) * (8 - x) + (3 - y) * (3 - y));
		Example.Frame("");
		// The expected y is 3 minus sin(angle) / distance, turned from radians to degrees and
		// scaled by one 1/60 s frame.
		Assert.Equal(3 - Math.Sin(angle) / distance * 180 / Math.PI / 60, player2.transform.position.y, 4);
	}

	[Fact]
	public void TwoPlayersMoveAndServeWithPaddle2()
	{
		Play("multi");
		Transform player2 = m_Score.m_Player2;
		Player2Movement movement = player2.GetComponent<Player2Movement>();
		Assert.True(movement.enabled);
		Assert.False(player2.GetComponent<AIPlayer2>().enabled);

		Example.Frame("Vertical2=0.5");
		// 0.5 × 10 / 60 ≈ 0.0833: the axis value times the speed for one frame.
		Assert.Equal(0.5 * movement.m_Speed / 60, player2.position.y, 4);
		// Paddle 2 serves only its own ball, toward player 1.
		Example.Frame("Space");
		Example.Frame("Joystick2Button0");
		Assert.Equal(5, m_Ball.velocity.x, 4);
		m_Ball.transform.position = new Vector3(10, 0, 0);
		Example.Frame("");
		Example.Frame("Joystick2Button0");
		Assert.True(m_Ball.velocity.x < 5);
	}

	[Fact]
	public void Player1MovesAndServesOnlyWhileAPointIsPending()
	{
		Play("single");
		Transform player1 = m_Score.m_Player1;
		Example.Frame("Vertical=1 VerticalGamepad=0.5");
		// Both vertical axes add: (1 + 0.5) × 10 / 60 = 0.25.
		Assert.Equal(1.5 * player1.GetComponent<Player1Movement>().m_Speed / 60, player1.position.y, 4);
		AssertPending(true);
		Assert.Equal(player1.GetChild(0).position, m_Ball.transform.position);

		Example.Frame("Space");
		AssertPending(false);
		Vector2 served = m_Ball.velocity;
		Assert.True(served.x > 0);
		Example.Frame("Space");
		Assert.Equal(served, m_Ball.velocity);
	}

	void AssertPending(bool pending)
	{
		m_Score.m_MainAudio.GetFloat("Freq", out float freq);
		Assert.Equal(pending ? 0.05f : 1f, freq);
		Assert.Equal(pending, m_Score.m_DadleCaña.gameObject.activeSelf);
		Assert.Equal(pending, Example.m_Camera.GetBool("Died"));
	}

	[Fact]
	public void GoalsScoreAndHoldTheBallAtTheServePoint()
	{
		Play("single");
		Example.Frame("Space");
		// x = 10 puts the ball inside the right goal's trigger, which spans 9.5 to 10.5.
		m_Ball.transform.position = new Vector3(10, 0, 0);
		Example.Frame("");
		Assert.Equal("1", m_Score.m_Player1ScoreText.text);
		Assert.Equal(m_Score.m_Player2.GetChild(0).position, m_Ball.transform.position);

		float x = m_Ball.velocity.x;
		Example.Frame("Space");
		// The serve after a point must leave the ball faster along x than it was before.
		Assert.True(m_Ball.velocity.x > x);
		m_Ball.transform.position = new Vector3(-10, 0, 0);
		Example.Frame("");
		Assert.Equal("1", m_Score.m_Player2ScoreText.text);
		Assert.Equal(m_Score.m_Player1.GetChild(0).position, m_Ball.transform.position);
	}
}
