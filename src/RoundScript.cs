/*
 * Spins this object about its z axis by Speed degrees each frame while the game is Playing, in the
 * direction chosen by Type.
 */
using System;
using UnityEngine;

public class RoundScript : MonoBehaviour
{
	public static RoundScript Instance;
    public ClockType Type;
	public bool isActiveRound;
    public float Speed;
    public enum ClockType
    {
		ClockWise,
		AntiClockWise
    }
    public int spd;

	void Start ()
	{
        
	}

    void Awake()
    {
        Instance = this;
    }

	public void PlayStart()
	{
		// spd is 0 until this runs, so the object stays still before PlayStart; AntiClockWise
		// gives -1, which reverses the rotation.
		spd = Type == ClockType.ClockWise ? 1 : -1;
	}
	
	void Update ()
	{
        MoveCircle();

    }

    public void MoveCircle()
    {
        if (GameManager.Instance.GameState == GameState.Playing)
        {
            gameObject.transform.Rotate(0, 0, spd * Speed);
        }
    }

}
