/*
 * Holds one node's Ready and Active flags. gnHandler.Randomizer marks a randomly chosen node
 * Ready, and nodeReset clears both flags only while gnHandler.Completed is true.
 */
using UnityEngine;

public class gnScript : MonoBehaviour
{
    [SerializeField]
    public bool Ready;
    public bool Active;
    public float L_Speed;
    public float L_Duration;
    private Vector3 startScale;
    public Vector3 endScale;

    void Awake()
    {
        startScale = transform.localScale;
    }
    void Update()
    {

    }

    public void setReady()
    {
        Ready = true;
        if (Ready == true)
        {
        }
    }
    void ifPressed()
    {
    }

    public void nodeReset()
    {
        if (gnHandler.Completed == true)
        {
            Ready = false;
            Active = false;
        }
    }
}
