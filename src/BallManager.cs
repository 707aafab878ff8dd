using UnityEngine;

/// <summary>
/// The ball prefab, the queue spots it waits on, the hit particles and the colour of the arc
/// that ended the run.
/// </summary>
public class BallManager : MonoBehaviour
{
	public static BallManager Instance;

	public GameObject Partical;
	public Color ElementColor;
	public GameObject[] EmptyPoint;
	public GameObject ball;

	void Awake()
	{
		Instance = this;
	}
}
