/*
 * Keeps a static instance and offers two public actions: turning off this object's Animator, and
 * loading the scene at build index 1.
 */
using UnityEngine;

public class UI_Events_Manager : MonoBehaviour
{
    public static UI_Events_Manager Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void DisableAnimatorComponent()
    {
        this.gameObject.GetComponent<Animator>().enabled = false;
    }

    public void LoadMainMenuLevel()
    {
        // Loads by build index, so the build settings' scene order decides which scene opens.
        Application.LoadLevel(1);
    }

}
