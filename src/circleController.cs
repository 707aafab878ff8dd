/*
 * Resolves a ball reaching a coloured target: a colour match consumes the target and allows the
 * next tap, while a mismatch ends the game. The target's UI Image colour is compared with the
 * ball's SpriteRenderer colour, so both components must be present.
 */
using System;
using AlneZo;
using UnityEngine;
using UnityEngine.UI;

public class circleController : MonoBehaviour
{
    public static circleController Instance;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
    public void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            if (hit.gameObject.GetComponent<SpriteRenderer>().color == gameObject.GetComponent<Image>().color)
            {
                BallManager.Instance.Partical.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", hit.gameObject.GetComponent<SpriteRenderer>().color);
                BallManager.Instance.Partical.SetActive(true);
                // Turning off isTrigger makes the ball collide physically instead of passing
                // through.
                hit.gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
                // Integer Range excludes the upper bound, so dir is 0 or 1, which becomes a tilt
                // of 120 or -120 degrees for the ball.
                int dir = UnityEngine.Random.Range(0, 2);
                if (dir == 0)
                {
                    dir = 120;
                }
                else
                {
                    dir = -120;
                }
                hit.gameObject.transform.eulerAngles = new Vector3(0f, 0f, dir);
                hit.gameObject.GetComponent<BallController>().IsActive = true;
                // Destroy is deferred to the end of the frame, so the lines below still run.
                Destroy(gameObject.transform.parent.gameObject);

                // An empty queue after this hit means no balls remain, so the level ends.
                if (LevelManager.Instance.BallObject.Count == 0)
                {
                    LevelCompleteScript.Instance.ShowLevelCompleteUI(false);
                }

                PlayerTap.Instance.IsOneTimeTap = true;
            }
            else
            {
                // Stores the target's colour before GameOver is called.
                BallManager.Instance.ElementColor = gameObject.GetComponent<Image>().color;
                GameManager.Instance.GameOver();
            }
        }
    }
}
