/*
 * Tests leaving and restarting levels and the MusicManager singleton. The exit ends a level only
 * for a flat player. It stops movement, lets the camera reach levelEndX and then loads Level1.
 * Releasing R replaces Level.current within Level1. MusicManager.Instance returns a placed manager
 * or makes one named "MUSIC MANAGER" that survives loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Leaving and restarting levels, and the music that outlives them
public class SceneTests : LevelTest
{
    [Fact]
    public void FlatPlayerExitsAfterCameraSlidesOutAndRRestarts()
    {
        var camera = level.linearCamera;
        Begin();
        Host.Touch(level.exit);
        // A thick player at the exit is still in Level0 and free to move after 200 frames.
        Engine.Step(200);
        Assert.Equal("Level0", SceneManager.GetActiveScene().name);
        Assert.True(level.player.canMove);

        level.player.SwitchToThin();
        Host.Touch(level.exit);
        Assert.False(level.player.canMove);
        Host.Until(() => SceneManager.GetActiveScene().name == "Level1");
        Assert.True(Mathf.Abs(camera.rotator.position.x - camera.levelEndX) <= 0.01f);

        var loaded = Level.current;
        Engine.Step(300);
        Input.ReleaseKey(KeyCode.R);
        Host.Until(() => Level.current != loaded);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MusicManagerIsFoundOrMadeOnceAndKeptAcrossLoads()
    {
        var placed = new GameObject("Music", typeof(MusicManager), typeof(AudioSource)).GetComponent<MusicManager>();
        Assert.Same(placed, MusicManager.Instance);
        // After Engine.Clear, Instance makes a new manager. Loading Level1 keeps that same one and
        // leaves exactly one.
        Engine.Clear();
        var music = MusicManager.Instance;
        Assert.Equal("MUSIC MANAGER", music.gameObject.name);
        Engine.LoadScene("Level1");
        Assert.Same(music, MusicManager.Instance);
        Assert.Single(Object.FindObjectsOfType<MusicManager>());

        var clip = new AudioClip();
        // SetAudioClip puts the clip on the manager's AudioSource and starts it playing.
        music.SetAudioClip(clip);
        var audio = music.GetComponent<AudioSource>();
        Assert.Same(clip, audio.clip);
        Assert.True(audio.isPlaying);
    }
}
