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
    /// This appends without clearing first. A second call adds each tagged node again and doubles
    /// its odds in Randomizer.
    /// </summary>
    public void AddToList()
    {
        GameNodes.AddRange(GameObject.FindGameObjectsWithTag("GameNodes"));
    }

    /// <summary>
    /// A round starts from this scene's nodes alone, since the static list outlives a scene load.
    /// </summary>
    public void startGame()
    {
        GameNodes.Clear();
        AddToList();
        Randomizer();
    }
}
