/*
 * Holds round and win state for the shooting level. Target reads RoundInd to scale its speed, and
 * once isWin is true Update hides the fence and target objects. The setters only store the value.
 */
using UnityEngine;

public class LevelManager2 : MonoBehaviour
{
    public int roundInd;
    public bool isWin;
    [SerializeField] private GameObject fence;
    [SerializeField] private GameObject targer;
    public bool isRestarted;
    private GameManager gm;
    public bool IsWin
    {
        get
        {
            return isWin;
        }
        set
        {
            isWin = value;
        }
    }
    public int RoundInd
    {
        get
        {
            return roundInd;
        }
        set
        {
            roundInd = value;
        }
    }
    public bool IsRestarted
    {
        get
        {
            return isRestarted;
        }
        set
        {
            isRestarted = value;
        }
    }
    void Start()
    {
        gm = FindObjectOfType<GameManager>();
    }
    /// <summary>
    /// Runs every frame, so setting IsWin back to false does not bring the hidden objects back.
    /// </summary>
    void Update()
    {
        if (isWin)
        {
            fence.SetActive(false);
            targer.SetActive(false);
        }
    }
}
