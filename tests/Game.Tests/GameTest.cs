using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene, built as the host builds it, after its first frames.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Engine.Clear();
		LocalToastScript.notiInfo.Clear();
		SceneBuilder.Build();
		Frames(2);
	}

	protected static void Frames(int count, float seconds = 1f / 60)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame(seconds);
		}
	}

	/// <summary>
	/// Opens a stage's level list and presses a level button, as the player does.
	/// </summary>
	protected static void Play(int stage, int level)
	{
		StageScript.Instance.ShowStageUI(stage);
		StageScript.Instance.StageSelect(stage);
		Frames(1);
		LevelButton(level).onClick.Invoke();
		Frames(1);
	}

	protected static Button LevelButton(int index)
	{
		return LevelSelectionScript.Instance.LevelScrollBasement.GetChild(index).GetComponent<Button>();
	}

	protected static Transform[] Rings()
	{
		return LevelManager.Instance.ElementBasement.transform.Cast<Transform>().Where(t => t.GetComponent<RoundScript>() != null).ToArray();
	}

	protected static Image[] Arcs()
	{
		return Rings().SelectMany(r => r.Cast<Transform>()).Select(e => e.GetChild(0).GetComponent<Image>()).ToArray();
	}

	protected static GameObject Shoot()
	{
		GameObject ball = LevelManager.Instance.BallObject[0];
		PlayerTap.Instance.MoveObject();
		Frames(1);
		return ball;
	}

	/// <summary>
	/// 2D physics: the ball touches an arc of its own colour, or of another.
	/// </summary>
	protected static void Hit(GameObject ball, bool matching)
	{
		Color color = ball.GetComponent<SpriteRenderer>().color;
		Arcs().First(a => (a.color == color) == matching).GetComponent<circleController>().OnTriggerEnter2D(ball.GetComponent<CircleCollider2D>());
		Frames(1);
	}

	protected static void CompleteLevel()
	{
		while (LevelManager.Instance.BallObject.Count > 0)
		{
			Hit(Shoot(), true);
		}
	}

	protected static string Output(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return writer.ToString();
	}

	/// <summary>
	/// The body of the last request that Serve's server took.
	/// </summary>
	protected static string Received;

	/// <summary>
	/// A server on this machine that answers every request with the body.
	/// </summary>
	protected static HttpListener Serve(string body, out string url)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Task.Run(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					Received = new StreamReader(context.Request.InputStream).ReadToEnd();
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
			}
		});
		return listener;
	}
}
