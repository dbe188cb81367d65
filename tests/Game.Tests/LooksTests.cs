/*
 * Checks how visual scripts change renderers and materials over simulated frames. The player
 * sprite's material name follows idle, running and jumping. Scrolling and auto-tiling set a
 * material's texture offset and scale. Fade and flicker scripts set a material's alpha and whether
 * a renderer is enabled. Each test starts a fresh title with its own save, builds or loads a
 * level, steps frames, asserts, and then requires that no exceptions were logged.
 */
using UnityEngine;
using Xunit;

/// <summary>Animation frames, texture scroll and tiling, fades and flicker.</summary>
public class LooksTests
{
    /// <summary>
    /// Reads the name of the sprite's shared material, so the asserts see which material is on the
    /// sprite. It needs a loaded TestLevel, because it looks up the CharacterSprite child of the
    /// current Player.
    /// </summary>
    static string SpriteFrame => TestLevel.Player.transform.Find("CharacterSprite").GetComponent<Renderer>().sharedMaterial.name;

    [Fact]
    public void TheSpritesFramesFollowIdleRunningAndJumping()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        Assert.StartsWith("char01Idle", SpriteFrame);
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(10);
        Assert.StartsWith("char01Run", SpriteFrame);
        // Comparing two names taken six frames apart shows that the run frames keep changing, not
        // only that running was entered once.
        string first = SpriteFrame;
        EngineHost.Step(6);
        Assert.NotEqual(first, SpriteFrame);
        // Right is let go before space is pressed, so the jump frame is checked with no run input
        // held.
        EngineHost.Release("KeyboardRight1");
        EngineHost.Press("KeyboardSpace1");
        EngineHost.Step(6);
        Assert.StartsWith("char01Jump", SpriteFrame);
        TestGame.NoErrors();
    }

    [Fact]
    public void TexturesScrollAndTileWithTheirObjects()
    {
        TestGame.StartTitle();
        GameObject scroll = null, tile = null;
        TestGame.Level("Looks", () =>
        {
            scroll = new GameObject("Scroll");
            scroll.AddComponent<MeshRenderer>();
            var s = scroll.AddComponent<TextureScroll>();
            // The stop time of 100 seconds is far longer than the 50 frames stepped here, so
            // scrolling is still running when the offset is read.
            s.xScrollSpeed = 0.5f; s.stopScrollAfterXSeconds = 100;
            tile = new GameObject("Tile");
            tile.transform.localScale = new Vector3(6, 3, 1);
            tile.AddComponent<MeshRenderer>();
            tile.AddComponent<TextureAutoTile>();
        });
        EngineHost.Step(50);
        // Expects an x offset of about 0.5, to one decimal place, after 50 frames at a scroll
        // speed of 0.5.
        Assert.Equal(0.5f, scroll.GetComponent<Renderer>().material.mainTextureOffset.x, 1);
        // Expects the scale to be the object's x and y scale each times 0.667, so a 6 by 3 object
        // gives about (4.002, 2.001).
        Assert.Equal(new Vector2(6 * 0.667f, 3 * 0.667f), tile.GetComponent<Renderer>().material.mainTextureScale);
        TestGame.NoErrors();
    }

    [Fact]
    public void FadeAndFlickerChangeTheirRenderers()
    {
        TestGame.StartTitle();
        GameObject fade = null, flicker = null;
        TestGame.Level("Looks", () =>
        {
            fade = new GameObject("Fade");
            fade.AddComponent<MeshRenderer>();
            var f = fade.AddComponent<FadeInOut>();
            // Fades out from full alpha at speed 1 and starts at once, working on the current
            // shader's colour.
            f.fadeIn = false; f.fadeSpeed = 1; f.startFade = true; f.currentAlpha = 1; f.justUseCurrentShader = true;
            flicker = new GameObject("Flicker");
            flicker.AddComponent<MeshRenderer>();
            var o = flicker.AddComponent<OnOffFlicker>();
            o.isObject = true; o.turningOn = true; o.turnOnDelay = 0.5f; o.speedZeroToHundred = 400; o.instantOn = true;
        });
        EngineHost.Step(10);
        // After 10 frames the flicker is still inside its 0.5 second turn-on delay, so the
        // renderer is still off.
        Assert.False(flicker.GetComponent<Renderer>().enabled);
        EngineHost.Step(100);
        // After 100 more frames the delay has passed: the flicker is on, and the fade has taken
        // alpha below 0.1.
        Assert.True(flicker.GetComponent<Renderer>().enabled);
        Assert.True(fade.GetComponent<Renderer>().material.color.a < 0.1f);
        TestGame.NoErrors();
    }
}
