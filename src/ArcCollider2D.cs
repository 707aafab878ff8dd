using UnityEngine;

/// <summary>
/// The outline of an arc of a ring, for its EdgeCollider2D: from offsetRotation through
/// totalAngle degrees at the given radius.
/// </summary>
public class ArcCollider2D : MonoBehaviour
{
	private const float DEGREES_PER_POINT = 10f;

	public float radius;
	public float totalAngle;
	public int offsetRotation;

	public Vector2[] getPoints(Vector2 offset)
	{
		int count = Mathf.Max(2, Mathf.CeilToInt(totalAngle / DEGREES_PER_POINT) + 1);
		Vector2[] points = new Vector2[count];
		for (int i = 0; i < count; i++)
		{
			float angle = (offsetRotation + totalAngle * i / (count - 1)) * Mathf.Deg2Rad;
			points[i] = new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius) + offset;
		}
		return points;
	}
}
