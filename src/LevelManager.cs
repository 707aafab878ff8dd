/*
 * Loads one level's JSON text asset from Resources, builds rotating rings of arc segments under
 * ElementBasement, and spawns colored balls at BallManager's empty points under BallBasement.
 * GetLevelInfo clears both containers and parses the asset chosen by its position. For each arc it
 * picks a color not yet used in that ring through ChangeColor, fits an edge collider through
 * ArcCollider and records the color in colorList. The records are then shuffled and turned into
 * balls until the empty points run out. LevelChange saves progress under the path key, advances or
 * wraps the index and calls GetLevelInfo again.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Balls spawned for the current level; its count is compared with EmptyPoint.Length to stop
    /// spawning.
    /// </summary>
    public List<GameObject> BallObject = new List<GameObject>();
    /// <summary>
    /// Set in Awake, so access through it is valid only after Awake has run.
    /// </summary>
    public static LevelManager Instance;
    public GameObject Element;
    public string m_Path;
    public GameObject ElementBasement;
    int ind;
    public GameObject BallBasement;
    public GameObject mainPrefab;
    public GameObject Elements;
    public GameObject BallPrefeb;
    /// <summary>
    /// Position in the array returned by Resources.LoadAll, not a file name.
    /// </summary>
    public int m_LevelIndex;
    /// <summary>
    /// Holds the last BallPrefeb instance; every spawned ball's OverPoint is set to it, so with
    /// several Admin entries only the final one is referenced.
    /// </summary>
    public GameObject Ball;

    /// <summary>
    /// ColorCount numbers rings across the whole level, and ColorInd numbers arcs across the whole
    /// level.
    /// </summary>
    public int ColorCount;
    public int ColorInd;
    public List<ColorClass> colorList = new List<ColorClass>();
    private void Awake()
    {
        Instance = this;
    }


    /// <summary>
    /// One arc's color record: Index is the ring number, ClrIndex the level-wide arc number and clr
    /// the color.
    /// </summary>
    public class ColorClass
    {
        public int Index { get; set; }
        public Color clr { get; set; }
        public int ClrIndex { get; set; }
    }

    public void GetLevelInfo(string path, int Index)
    {
        BallManager.Instance.Partical.SetActive(false);
        colorList = new List<ColorClass>();
        ColorCount = 0;
        ColorInd = 0;
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and each child is visited.
        for (int i = 0; i < BallBasement.transform.childCount; i++)
        {
            Destroy(BallBasement.transform.GetChild(i).transform.gameObject);
        }
        for (int i = 0; i < ElementBasement.transform.childCount; i++)
        {
            Destroy(ElementBasement.transform.GetChild(i).transform.gameObject);
        }
        BallObject.Clear();
        m_Path = path;
        m_LevelIndex = Index;
        // Every text asset in the folder is loaded, and the level is picked only by its position
        // in the returned array.
        UnityEngine.Object[] prelevel = Resources.LoadAll("Admin/" + m_Path, typeof(TextAsset));
        string getLevInformation = string.Empty;

        for (int i = 0; i < prelevel.Length; i++)
        {
            if (i == m_LevelIndex)
            {
                TextAsset textFile = (TextAsset)prelevel[i];
                getLevInformation = textFile.text;
                break;
            }
        }

        // JSON values are strings and are parsed with the invariant culture, so "1.5" reads the
        // same on any device locale.
        RootObject levelData =
         JsonUtility.FromJson<RootObject>(getLevInformation);

        for (int i = 0; i < levelData.Admin.Length; i++)
        {
            Ball = Instantiate(BallPrefeb, ElementBasement.transform);
            Ball.name = "Ball";
            foreach (var item in levelData.Admin[i].Level.Elements)
            {
                // Reset for each ring, so colors are kept distinct only within a ring, not across
                // rings.
                colorindex = new List<int>();
                GameObject elementsBasement = Instantiate(mainPrefab, ElementBasement.transform);
                mainPrefab.name = "LevelEditor";

                elementsBasement.GetComponent<RoundScript>().spd = Convert.ToInt32(item.RoundScript.Spd);
                elementsBasement.GetComponent<RoundScript>().Speed = float.Parse(item.RoundScript.Speed, CultureInfo.InvariantCulture);

                for (int j = 0; j < item.ArcScript.Count; j++)
                {
                    // Scale is "x,y,z" and only its first three parts are read.
                    string[] scale = item.ArcScript[j].Scale.Split(',');
                    string[] color = item.ArcScript[j].Color.Split(',');
                    GameObject element = Instantiate(Elements, elementsBasement.transform);
                    element.name = "Element";
                    var hole = element.transform.GetChild(0).transform.gameObject;
                    hole.transform.localScale = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));
                    // Keeps the hole's current world x and y angles and sets local z from
                    // Rotation.
                    hole.GetComponent<RectTransform>().localEulerAngles = new Vector3(hole.transform.eulerAngles.x, hole.transform.eulerAngles.y, float.Parse(item.ArcScript[j].Rotation, CultureInfo.InvariantCulture));

                    hole.GetComponent<ArcCollider2D>().radius = float.Parse(item.ArcScript[j].Radius, CultureInfo.InvariantCulture);
                    hole.GetComponent<ArcCollider2D>().totalAngle = float.Parse(item.ArcScript[j].TotleAngle, CultureInfo.InvariantCulture);
                    hole.GetComponent<ArcCollider2D>().offsetRotation = Convert.ToInt32(item.ArcScript[j].offsetRotation);
                    hole.GetComponent<Image>().fillAmount = float.Parse(item.ArcScript[j].FillAmount, CultureInfo.InvariantCulture);
                    // ChangeColor returns its pick through the index field, so it must run before
                    // index is read on the next lines.
                    ChangeColor();
                    hole.GetComponent<Image>().color = GameManager.Instance.RingColor[index];
                    colorList.Add(new ColorClass() { clr = GameManager.Instance.RingColor[index], Index = ColorCount, ClrIndex = ColorInd });
                    colorindex.Add(index);
                    // Runs after radius and totalAngle are assigned, so the collider points follow
                    // the new arc shape.
                    ArcCollider(hole);
                    ColorInd++;
                }
                // Incremented after the inner loop, so all arcs of one ring share the same Index.
                ColorCount++;
            }
        }



        // Walks EmptyPoint in order and rises with each spawned ball.
        int k = 0;


        // The shuffle below randomizes order within each ring, while the loop regroups by Index
        // from the highest ring down. Example: two rings of three arcs and four empty points give
        // ring 1 points 0 to 2 and ring 0 only point 3.
        colorList = colorList.OrderByDescending(x => x.Index).ToList();

        shuffleArray(colorList);
        for (int i = ColorCount - 1; i >= 0; i--)
        {
            // A separate list, so removing entries from colorList does not disturb this iteration.
            List<ColorClass> tmplist = colorList.Where(a => a.Index == i).ToList();
            if (tmplist.Count > 0)
            {
                for (int j = 0; j < tmplist.Count; j++)
                {
                    if (BallObject.Count < BallManager.Instance.EmptyPoint.Length)
                    {
                        // Takes x and y from the empty point but z from the ball prefab.
                        GameObject ball = Instantiate(BallManager.Instance.ball, new Vector3(BallManager.Instance.EmptyPoint[k].transform.position.x, BallManager.Instance.EmptyPoint[k].transform.position.y, BallManager.Instance.ball.transform.position.z), Quaternion.identity);
                        ball.transform.localScale = BallManager.Instance.EmptyPoint[k].transform.localScale;
                        // Assigning transform.parent keeps the world position just set.
                        ball.transform.parent = BallBasement.transform;
                        ball.GetComponent<BallController>().OverPoint = Ball;
                        ball.GetComponent<SpriteRenderer>().color = tmplist[j].clr;
                        ball.SetActive(true);
                        BallObject.Add(ball);
                        colorList.Remove(tmplist[j]);
                        k++;
                    }
                }
            }
        }


        if (!PlayerManagment.IsPlayingScreenBannerShow)
            AlneZo.MitaNia.Instance.RemoveAds();

        GameManager.Instance.Playing();
        PlayingScirpt.Instance.ShowPlayingUI();
        // Shown 1-based; Index 0 displays "1".
        PlayingScirpt.Instance.LevelIndex.text = (Index + 1).ToString();
    }

    List<int> colorindex;

    int clrindex;
    int index;
    /// <summary>
    /// Draws a random RingColor index and recurses until the draw is not already in colorindex.
    /// Example: five colors, colorindex {0,2}: drawing 2 retries, drawing 3 is accepted. It returns
    /// only once an unused index is drawn, so a ring's arc count must stay at or below
    /// RingColor.Length.
    /// </summary>
    public void ChangeColor()
    {
        clrindex = UnityEngine.Random.Range(0, GameManager.Instance.RingColor.Length);
        List<int> alreadyUsed = colorindex.Where(a => a == clrindex).ToList();
        if (alreadyUsed.Count == 0)
        {
            index = clrindex;
        }
        else
        {
            ChangeColor();
        }
    }


    /// <summary>
    /// In-place shuffle: int Range excludes its maximum, so step i swaps position i with a random
    /// position from i to n-1. Empty and single-item lists are left unchanged.
    /// </summary>
    public void shuffleArray(List<ColorClass> a)
    {
        int n = a.Count;
        for (int i = 0; i < n; i++)
        {
            // Use Fisher-Yates algorithm
            swap(a, i + UnityEngine.Random.Range(0, n - i), i);
        }
    }

    /// <summary>
    /// Equal indices leave the list unchanged.
    /// </summary>
    public void swap(List<ColorClass> list, int randomIndex, int currentIndex)
    {
        var item = list[currentIndex];
        list[currentIndex] = list[randomIndex];
        list[randomIndex] = item;
    }

    private ArcCollider2D ac;
    private EdgeCollider2D edgeCollider;
    private Vector2 off;

    /// <summary>
    /// Ensures the arc's object has an EdgeCollider2D, then fills its points from
    /// ArcCollider2D.getPoints using the collider's current offset.
    /// </summary>
    public void ArcCollider(GameObject gm)
    {
        ac = gm.GetComponent<ArcCollider2D>();
        edgeCollider = ac.GetComponent<EdgeCollider2D>();


        if (edgeCollider == null)
        {
            // The new component is fetched again so edgeCollider refers to it.
            ac.gameObject.AddComponent<EdgeCollider2D>();
            edgeCollider = ac.GetComponent<EdgeCollider2D>();
        }

        edgeCollider.points = ac.getPoints(edgeCollider.offset);
    }

    public void LevelChange()
    {
        foreach (Transform child in ElementBasement.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in BallBasement.transform)
        {
            Destroy(child.gameObject);
        }
        // Progress is stored as a string under "<path>_Level" and only ever raised. Example:
        // finishing index 4 writes "5" unless "6" or more is already stored.
        string Level = DatabaseScript.GetDataWithoutKey(m_Path + "_Level");
        if (Level == string.Empty)
        {
            DatabaseScript.SetDataWithoutKey(m_Path + "_Level", (m_LevelIndex + 1).ToString(), true);
        }
        else
        {
            if (m_LevelIndex + 1 > Convert.ToInt32(Level))
            {
                DatabaseScript.SetDataWithoutKey(m_Path + "_Level", (m_LevelIndex + 1).ToString(), true);
            }
        }


        UnityEngine.Object[] prelevel = Resources.LoadAll("Admin/" + m_Path, typeof(TextAsset));
        // At or past the last asset, the index wraps to 0, and the path key is set to "True" for
        // Classic and Hard.
        if (m_LevelIndex >= prelevel.Length - 1)
        {

            if (m_Path == "Classic")
            {
                DatabaseScript.SetDataWithoutKey(m_Path, "True", true);
            }
            else if (m_Path == "Hard")
            {
                DatabaseScript.SetDataWithoutKey(m_Path, "True", true);
            }
            m_LevelIndex = 0;

        }
        else
        {
            m_LevelIndex += 1;
        }
        GetLevelInfo(m_Path, m_LevelIndex);

        Debug.Log(m_LevelIndex);
    }

    /// <summary>
    /// Mirrors the level JSON for JsonUtility, which needs [Serializable] on each nested type;
    /// every value is read as a string.
    /// </summary>
    [Serializable]
    public struct RootObject
    {
        [Serializable]
        public class Ball
        {
            public string Position;
        }

        [Serializable]
        public class RoundScript
        {
            public string Type;
            public string Speed;
            public string Spd;
        }

        [Serializable]
        public class ArcScript
        {
            public string Color;
            public string FillAmount;
            public string TotleAngle;
            public string offsetRotation;
            public string Radius;
            public string Smoothness;
            public string Scale;
            public string Rotation;
        }

        [Serializable]
        public class Element
        {
            public RoundScript RoundScript;
            public List<ArcScript> ArcScript;
        }
        [Serializable]
        public class Level
        {
            public Ball Ball;
            public List<Element> Elements;
        }
        [Serializable]
        public struct ArrayEntry
        {
            public Level Level;
        }

        /// <summary>
        /// Top-level array; each entry spawns one BallPrefeb and then its rings.
        /// </summary>
        public ArrayEntry[] Admin;
    }


}
