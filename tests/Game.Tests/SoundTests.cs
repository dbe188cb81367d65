/*
 * Tests the audio scripts. Crossing a MusicAndSoundTrigger plays its sources, fades a named source
 * out until it is destroyed, and fades another source in to a target volume. MusicAndSoundManager
 * starts the level's music and removes named sources after a short delay at level start.
 * PlayMusicZone moves a source's volume toward a target while the player is inside. A jump spawns
 * a jumpSound clone. Every source is made with playOnAwake off, so only the test or the scripts
 * start it.
 */
using UnityEngine;
using Xunit;

/// <summary>Music and sound triggers, managers and zones.</summary>
public class SoundTests
{
    /// <summary>
    /// Sources start silent unless playing is true. The volume is set before Play, so a fade starts
    /// from a known level.
    /// </summary>
    static AudioSource Source(string name, float volume, bool playing = false)
    {
        var a = TestLevel.Make(name).AddComponent<AudioSource>();
        a.playOnAwake = false;
        a.volume = volume;
        if (playing) a.Play();
        return a;
    }

    [Fact]
    public void ASoundTriggerPlaysFadesOutAndFadesIn()
    {
        TestGame.StartTitle();
        AudioSource sting = null, oldSong = null, newSong = null;
        TestLevel.Load(extra: () =>
        {
            sting = Source("Sting", 1);
            oldSong = Source("OldSong", 1, true);
            newSong = Source("NewSong", 0);
            // A trigger at x 2, crossed when the player walks right for 20 frames.
            var t = TestLevel.Trigger("SoundTrigger", 2).AddComponent<MusicAndSoundTrigger>();
            t.audioPlay = new[] { sting };
            // Keeps the trigger object, so the checks after it fires still run in a scene where it
            // exists.
            t.dontDestroyTrigger = true;
            // The source to fade out and destroy is named by its object's name, "OldSong", not by
            // reference.
            t.sAudioFadeOutDestroy = "OldSong"; t.audioFadeOutSpeed = 2;
            t.sAudioFadeIn = "None";
            // The fade-in source is given by reference and starts at volume 0, so the fade raises
            // it to 0.8 at speed 2.
            t.audioFadeIn = newSong; t.audioFadeInSpeed = 2; t.audioFadeInTarget = 0.8f; t.playAudioOnStart = true;
        });
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        EngineHost.Release("KeyboardRight1");
        Assert.True(sting.isPlaying);
        EngineHost.Step(60);
        // Uses Unity's overloaded ==, which counts a destroyed object as null; Assert.Null would
        // only check the C# reference.
        Assert.True(oldSong == null);
        Assert.True(newSong.isPlaying);
        Assert.Equal(0.8f, newSong.volume, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheSoundManagerStartsTheLevelsMusicAndStopsTheOld()
    {
        TestGame.StartTitle();
        AudioSource music = null;
        TestLevel.Load(extra: () =>
        {
            music = Source("LevelMusic", 1);
            Source("MenuMusic", 1, true);
            var m = TestLevel.Make("MusicAndSoundManager").AddComponent<MusicAndSoundManager>();
            m.audioPlayLevelStart = new[] { music };
            m.sAudioStopLevelStart = new[] { "MenuMusic" };
            // The 0.1 second delay falls within the 30 frames that TestLevel.Load steps, so the
            // music is managed by the time of the asserts.
            m.delayBeforeManageAudioLevelStart = 0.1f;
        });
        Assert.True(music.isPlaying);
        // GameObject.Find returns null once MenuMusic is destroyed, or if it is inactive.
        Assert.Null(GameObject.Find("MenuMusic"));
    }

    [Fact]
    public void AMusicZoneRaisesTheVolumeWhileThePlayerIsInside()
    {
        TestGame.StartTitle();
        AudioSource music = null;
        TestLevel.Load(extra: () =>
        {
            // Starts playing at volume 0. The zone box is centred where the player stands, so the
            // player is inside from the load on.
            music = Source("ZoneMusic", 0, true);
            var zone = TestLevel.Box("MusicZone", new Vector3(0, 0.5f, 0), new Vector3(4, 2, 2), null, true).AddComponent<PlayMusicZone>();
            zone.theMusic = music.gameObject; zone.volumeTarget = 0.5f; zone.volumeChangeSpeed = 1;
        });
        EngineHost.Step(60);
        // After 60 frames at speed 1 the volume should have reached the 0.5 target, checked to
        // three decimals.
        Assert.Equal(0.5f, music.volume, 3);
    }

    [Fact]
    public void JumpingPlaysTheJumpSound()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        // A one-frame tap of space is enough to spawn the jump sound.
        EngineHost.Tap("KeyboardSpace1", 1);
        Assert.NotNull(GameObject.Find("jumpSound(Clone)"));
    }
}
