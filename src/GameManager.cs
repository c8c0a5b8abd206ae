using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One in every scene; the scene index and the restart count are static, so they last across scene
/// loads until the menu clears them, and black-and-white mode is chosen from them on each load.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static int sceneIndex = 1;
    private static int restarts = 0;
    public bool isBlack;
    public bool IsBlack
    {
        get
        {
            return isBlack;
        }
        set
        {
            isBlack = value;
        }
    }
    /// <summary>
    /// The build index that NewScene loads next.
    /// </summary>
    public int SceneIndex
    {
        get
        {
            return sceneIndex;
        }
        set
        {
            sceneIndex = value;
        }
    }
    public int Restarts
    {
        get
        {
            return restarts;
        }
        set
        {
            restarts = value;
        }
    }
    void Awake()
    {
        // From three restarts on, every scene starts in black and white.
        if (restarts >= 3)
        {
            isBlack = true;
        }
    }
    public void NewScene()
    {
        SceneManager.LoadScene(sceneIndex);
        sceneIndex += 1;
    }
    /// <summary>
    /// Counts the restart and reloads the level being played, the one before SceneIndex.
    /// </summary>
    public void Restart()
    {
        restarts += 1;
        SceneManager.LoadScene(sceneIndex - 1);
    }
}
