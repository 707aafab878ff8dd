/*
 * Launches the front queued ball on a tap and tops the queue back up with new balls in the level
 * colours still unused. The IsOneTimeTap flag makes further taps do nothing until circleController
 * sets it back to true after a matching hit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using AlneZo;

public class PlayerTap : MonoBehaviour
{
	public static PlayerTap Instance;
	public bool IsOneTimeTap = true;

	// Use this for initialization
	void Awake ()
	{
	    Instance = this;	
	}
	
    public void MoveObject()
    {
        // With an empty BallObject list no ball moves, yet the flag is still cleared.
        if (IsOneTimeTap)
        {
                IsOneTimeTap = false;
                BallManager.Instance.Partical.SetActive(false);
            // Only index 0 is acted on; the break ends the loop as soon as the front ball is set
            // moving and dropped from the queue.
            for (int i = 0; i < LevelManager.Instance.BallObject.Count; i++)
            {
                if (i == 0)
                {
                    SoundManager.Instance.PlaySound(SoundManager.Instance.PlayerTap, true, 1f);
                    LevelManager.Instance.BallObject[i].GetComponent<BallController>().IsMove = true;
                    LevelManager.Instance.BallObject.RemoveAt(i);
                    break;
                }
            }

            // Walks colour indices from ColorCount-1 down to 0 and spawns balls until BallObject
            // holds as many balls as there are EmptyPoint slots. Example: with 3 slots and 2 balls
            // left after the launch, one ball is made in the highest-indexed colour still in
            // colorList.
            for (int i = LevelManager.Instance.ColorCount - 1; i >= 0; i--)
            {
                var lst = LevelManager.Instance.colorList.Where(a => a.Index == i).ToList();
                if (lst.Count > 0)
                {
                    for (int k = 0; k < lst.Count; k++)
                    {
                        if (LevelManager.Instance.BallObject.Count < BallManager.Instance.EmptyPoint.Length)
                        {
                            // Spawns at the last EmptyPoint's x and y while keeping the prefab's
                            // z.
                            GameObject ball = Instantiate(BallManager.Instance.ball,
                                new Vector3(
                                    BallManager.Instance.EmptyPoint[BallManager.Instance.EmptyPoint.Length-1]
                                        .transform.position.x,
                                    BallManager.Instance.EmptyPoint[BallManager.Instance.EmptyPoint.Length-1]
                                        .transform.position.y, BallManager.Instance.ball.transform.position.z), Quaternion.identity);
                            ball.transform.parent = LevelManager.Instance.BallBasement.transform;
                            ball.GetComponent<BallController>().OverPoint = LevelManager.Instance.Ball;
                            ball.GetComponent<SpriteRenderer>().color = lst[k].clr;
                            ball.SetActive(true);

                            // Removing the colour entry keeps it from being spawned again; lst is
                            // a separate copy, so the removal does not disturb the loop over it.
                            LevelManager.Instance.colorList.Remove(lst[k]);
                            LevelManager.Instance.BallObject.Add(ball);
                        }
                    }
                }
            }
        }
       
    }


}
