using UnityEngine;

/// <summary>
/// A shot ball (IsMove) moves toward OverPoint, the rings' centre. One that bounced off an arc
/// (IsActive) flies along its heading, which circleController sets. IsDestroy removes it.
/// </summary>
public class BallController : MonoBehaviour
{
	private const float SPEED = 10f;

	public bool IsMove;
	public bool IsActive;
	public bool IsDestroy;
	public GameObject OverPoint;

	void Update()
	{
		if (IsDestroy)
		{
			Destroy(gameObject);
		}
		else if (IsActive)
		{
			transform.position = transform.position + transform.up * (SPEED * Time.deltaTime);
		}
		else if (IsMove)
		{
			transform.position = Vector3.MoveTowards(transform.position, OverPoint.transform.position, SPEED * Time.deltaTime);
		}
	}
}
