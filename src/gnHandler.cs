using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static fields keep their values across scene loads and are shared by every instance. gnCall
/// points to whichever instance woke last.
/// </summary>
public class gnHandler : MonoBehaviour
{
    [SerializeField]
    public static bool Completed = false;
    [SerializeField]
    public static List<GameObject> GameNodes = new List<GameObject>();
    public GameObject NodeCollection;
    public static gnHandler gnCall;

    public static int RandomNode;

    void Awake()
    {
        gnCall = this;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void FixedUpdate()
    {

    }

    public void Randomizer()
    {
        // The int overload of Random.Range excludes its upper bound, so the result is a valid
        // index. An empty list gives 0, and the index on the next line then throws.
        RandomNode = Random.Range(0, GameNodes.Count);
        gnScript nodescript = GameNodes[RandomNode].GetComponent<gnScript>();
        if (nodescript != null)
        {
            nodescript.setReady();
        }
    }


    void ReadyReset()
    {

    }

    void Reset()
    {

    }

    /// <summary>
    /// The list is cleared first, since it is static and outlives a scene load: it holds this
    /// scene's tagged nodes alone, each once.
    /// </summary>
    public void AddToList()
    {
        GameNodes.Clear();
        GameNodes.AddRange(GameObject.FindGameObjectsWithTag("GameNodes"));
    }

    /// <summary>
    /// A round gathers this scene's nodes, then marks one of them Ready.
    /// </summary>
    public void startGame()
    {
        AddToList();
        Randomizer();
    }
}
