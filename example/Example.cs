// Does the host's part: builds the menu (build index 0) and court (1) scenes in code, clicks the menu
// button named by the first argument and runs one frame of 1/60 s per line of standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	static MenuSelector m_Menu;
	public static Score m_Score;
	public static Animator m_Camera;

	public static void Main(string[] args)
	{
		// Floats in the report print with a dot on any machine culture, for example 0.5 rather
		// than 0,5.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// args[0] must be given. "single" clicks single player and any other word clicks
		// multiplayer. The click happens before any frame, so no script has had Awake or Start
		// yet.
		Load(args[0]);
		// Every line, even an empty one, runs one frame. Reading stops at the end of input.
		for (string line; (line = Console.ReadLine()) != null; )
			Frame(line);
		// By the shown AudioMixer, freq stays 0 if nothing has set "Freq" yet.
		m_Score.m_MainAudio.GetFloat("Freq", out float freq);
		Console.WriteLine($"""
			Player1Score: {m_Score.m_Player1ScoreText.text}
			Player2Score: {m_Score.m_Player2ScoreText.text}
			ServePrompt: {m_Score.m_DadleCaña.gameObject.activeSelf}
			Freq: {freq}
			CameraDied: {m_Camera.GetBool("Died")}
			Player1: {Position(m_Score.m_Player1)}
			Player2: {Position(m_Score.m_Player2)}
			Ball: {Position(m_Score.transform)}
			""");
	}

	static string Position(Transform t) => $"({t.position.x}, {t.position.y})";

	public static void Load(string button)
	{
		SceneManager.scenes = new Action[] { Menu, Court };
		SceneManager.LoadScene(0);
		if (button == "single")
			m_Menu.SinglePlayer();
		else
			m_Menu.MultiPlayer();
	}

	public static void Frame(string line)
	{
		// Example: "Vertical2=0.5 Space" sets the Vertical2 axis to 0.5 and presses Space for this
		// frame only, because Step clears both afterwards. A word with no '=' or with more than
		// one must name a KeyCode, or Enum.Parse throws.
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] axis = word.Split('=');
			if (axis.Length == 2)
				Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			else
				Input.keysDown.Add(Enum.Parse<KeyCode>(word));
		}
		Engine.Step(1 / 60f);
	}

	static void Menu()
	{
		m_Menu = new GameObject("Menu").AddComponent<MenuSelector>();
	}

	static void Court()
	{
		// The paddles at x = -8 and 8 get serve points at -7 and 7, so the ball starts at (-7, 0)
		// in front of player 1.
		GameObject player1 = Paddle("Player1", -8), player2 = Paddle("Player2", 8), ball = new GameObject("Ball");
		ball.layer = 8;
		ball.transform.position = player1.transform.GetChild(0).position;
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);

		Player1Movement movement1 = player1.AddComponent<Player1Movement>();
		movement1.m_Speed = 10;
		movement1.m_Ball = body;
		Player2Movement movement2 = player2.AddComponent<Player2Movement>();
		movement2.m_Speed = 10;
		movement2.m_Ball = body;
		// Engine.Step neither starts nor updates a disabled script, so player 2's keyboard control
		// waits until something enables it.
		movement2.enabled = false;
		AIPlayer2 ai = player2.AddComponent<AIPlayer2>();
		ai.m_Ball = ball.transform;
		// 1 << 8 = 256 selects layer 8 alone, and in this scene only the ball is on it.
		ai.m_BallLayer = new LayerMask { value = 1 << ball.layer };

		m_Score = ball.AddComponent<Score>();
		m_Score.m_MainAudio = new AudioMixer();
		m_Score.m_Player1ScoreText = Label("Player1Score", "0");
		m_Score.m_Player2ScoreText = Label("Player2Score", "0");
		m_Score.m_DadleCaña = Label("ServePrompt", "Space");
		m_Score.m_Player1 = player1.transform;
		m_Score.m_Player2 = player2.transform;
		ball.AddComponent<Ball>();

		// The right trigger spans x 9.5 to 10.5. With the ball's 0.5 box, the two touch once the
		// ball's x is within 0.75 of 10.
		Goal("Left", -10);
		Goal("Right", 10);
		GameObject camera = new GameObject("Main Camera");
		m_Camera = camera.AddComponent<Animator>();
		camera.AddComponent<AnimsForCamera>();
		new GameObject("GameManager").AddComponent<GameManager>().m_Player2 = player2;
	}

	// Child 0 is the serve point, just in front of the paddle.
	static GameObject Paddle(string name, float x)
	{
		GameObject paddle = new GameObject(name), spawn = new GameObject(name + "BallSpawn");
		paddle.AddComponent<Rigidbody2D>();
		paddle.AddComponent<Collider2D>().size = new Vector2(0.5f, 2);
		paddle.transform.position = new Vector3(x, 0, 0);
		// Math.Sign gives -1 for -8 and 1 for 8, so the serve point sits one unit nearer the
		// centre.
		spawn.transform.position = new Vector3(x - Math.Sign(x), 0, 0);
		// The parent is set after the position because the parent setter keeps the world position,
		// so the spawn stays at ±7.
		spawn.transform.parent = paddle.transform;
		return paddle;
	}

	static Text Label(string name, string text)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// Behind a paddle, tall enough that a served ball reaches it without walls.
	static void Goal(string tag, float x)
	{
		GameObject goal = new GameObject(tag + "Goal");
		goal.tag = tag;
		goal.transform.position = new Vector3(x, 0, 0);
		Collider2D trigger = goal.AddComponent<Collider2D>();
		trigger.isTrigger = true;
		trigger.size = new Vector2(1, 100);
	}
}
