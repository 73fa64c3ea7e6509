using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// Simple script that transitions a level on collision (with a camera transition)

public class LevelExitTrigger : MonoBehaviour
{
    // references to objects in the scene, filled in automatically
    public LinearCamera linearCamera;
    public Player player;
    // level to load upon triggering. set in inspector
    public string nextLevel = "Level0";

    private void Start()
    {
        if(!linearCamera)
        {
            linearCamera = FindObjectOfType<LinearCamera>();
        }

        if(!player)
        {
            player = FindObjectOfType<Player>();
        }
    }

    private void Update()
    {
        // restart the current level
        if(Input.GetKeyUp(KeyCode.R))
        {
            // Restarting reloads the active scene by name through the same camera pan as leaving
            // the level.
            StartCoroutine(LevelTransition(SceneManager.GetActiveScene().name));
        }
    }

    // check collision for player, and make sure thickworld is currently not active
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // This local hides the player field; LevelTransition uses the field found in Start.
        var player = collision.GetComponent<Player>();

        // The exit only fires while the player is in the thin world.
        if(player && !player.IsCurrentlyThick())
        {
            StartCoroutine(LevelTransition(nextLevel));
        }
    }

    // we take advantage of unity's built-in onFinish callbacks to make the levels look cutscene-y
    private IEnumerator LevelTransition(string level)
    {
        // TransitionCamera hands movement back once the camera is within 0.5 of its end X.
        player.canMove = false;
        bool camFinished = false;
        // bad way of "blocking" the LoadSceneAsync below. but it works
        linearCamera.TransitionEndLevel(() => { camFinished = true; });

        // start loading the level async
        var sceneLoading = SceneManager.LoadSceneAsync(level);
        // The scene loads in the background but waits to activate until the exit pan reports it is
        // done, so the switch never cuts into the pan.
        sceneLoading.allowSceneActivation = false;

        while(!camFinished)
        {
            yield return null;
        }
        sceneLoading.allowSceneActivation = true;
    }
}
