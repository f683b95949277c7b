/*
 * Tests the player's controls and feedback: weapon swapping, input axes and one-frame buttons,
 * movement and turning, collision sounds and burning-object tint. It also covers the camera, hose
 * aiming, the water tank, the simple mover and the fire sound's source lookup. Each test except
 * the simple mover builds the Level fixture, steps a frame so its components initialise, then
 * drives keys or sends messages.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void TabSwapsAxeAndGunAndTTogglesTheSprayOnlyWithTheGunOut()
    {
        var level = new Level();
        var input = level.Player.GetComponent<CharacterInputController>();
        Frames(1);
        // With the axe out, T must not show the hose.
        Tap(KeyCode.T);
        Assert.False(level.Hose.activeSelf);
        Tap(KeyCode.Tab);
        // Tab brings out the gun and the hose together; weapon false means the gun is selected.
        Assert.Equal((false, true, true, false), (level.Axe.activeSelf, level.WaterGun.activeSelf, level.Hose.activeSelf, input.weapon));
        Tap(KeyCode.T);
        Assert.False(level.Hose.activeSelf);
        Tap(KeyCode.T);
        Assert.True(level.Hose.activeSelf);
        Tap(KeyCode.Tab);
        // Tab back hides the gun and hose and sets weapon true, which matches the axe.
        Assert.Equal((true, false, false, true), (level.Axe.activeSelf, level.WaterGun.activeSelf, level.Hose.activeSelf, input.weapon));
    }

    [Fact]
    public void AxesAreMappedToACircleSmoothedAndButtonsLastOneFrame()
    {
        var level = new Level();
        var input = level.Player.GetComponent<CharacterInputController>();
        Frames(1);
        EngineHost.Press(KeyCode.W);
        EngineHost.Press(KeyCode.D);
        Frames(1, 0.1f);
        // Holding W and D gives a raw (1,1); mapped onto the unit circle that is sqrt(0.5) on each
        // axis. After 0.1 s each axis is expected at half that.
        Assert.Equal(0.5f * Mathf.Sqrt(0.5f), input.Forward, 4);
        Assert.Equal(0.5f * Mathf.Sqrt(0.5f), input.Turn, 4);
        EngineHost.Press(KeyCode.Q);
        Frames(1, 1);
        // With Q also held for a full second, Turn settles at -0.5 and Forward at the
        // circle-mapped sqrt(0.5).
        Assert.Equal(-0.5f, input.Turn, 4);
        Assert.Equal(Mathf.Sqrt(0.5f), input.Forward, 4);

        foreach (var key in new[] { KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Space }) EngineHost.Press(key);
        Frames(1);
        // Three held keys raise all four button flags on the first frame. On the next frame they
        // read false although the keys are still held.
        Assert.Equal((true, true, true, true), (input.Axe, input.Gun, input.Heal, input.Jump));
        Frames(1);
        Assert.Equal((false, false, false, false), (input.Axe, input.Gun, input.Heal, input.Jump));
    }

    [Fact]
    public void MoveWalksAlongTheFacingAndTurnsButHealStopsTheWalk()
    {
        var level = new Level();
        var player = level.Player.transform;
        Frames(1);
        level.Player.SendMessage("OnMove", new InputValue(new Vector2(0, 0.3f)));
        Frames(1, 0.1f);
        // A forward move of 0.3 over one 0.1 s frame must carry the player exactly one unit along
        // +z.
        Assert.Equal(1, player.position.z, 4);
        level.Player.GetComponent<Animator>().Play("Heal");
        level.Player.SendMessage("OnMove", new InputValue(new Vector2(1, 1)));
        Frames(9, 0.1f);
        Assert.Equal(1, player.position.z, 4);
        // During the Heal animation the player must not walk but must still turn, reaching 90°.
        Assert.Equal(90, player.eulerAngles.y, 2);
        level.Player.GetComponent<Animator>().Play("Idle");
        level.Player.SendMessage("OnMove", new InputValue(new Vector2(0, 1)));
        Frames(1, 0.1f);
        // After the turn, forward points along +x, so one more 0.1 s step adds one unit in x.
        AssertNear(new Vector3(1, 0, 1), player.position);
    }

    [Fact]
    public void AWallContactPlaysTheThirdSoundAndABurningObjectTurnsBlue()
    {
        var level = new Level();
        var sources = level.Player.GetComponents<AudioSource>();
        Frames(1);
        level.Player.SendMessage("OnCollisionEnter", new Collision(level.Refill));
        Assert.DoesNotContain(sources, s => s.isPlaying);
        level.Player.SendMessage("OnCollisionEnter", new Collision(Make("Wall", "wall")));
        // Of the player's three AudioSources only the third plays on a wall contact; the refill
        // contact plays none.
        Assert.Equal(new[] { false, false, true }, sources.Select(s => s.isPlaying));

        var crate = Make("Crate", "OnFire");
        var shared = crate.AddComponent<MeshRenderer>().sharedMaterial;
        level.Player.SendMessage("OnTriggerEnter", crate.AddComponent<Collider>());
        Assert.Equal(Color.blue, crate.GetComponent<Renderer>().sharedMaterial.GetColor("_Color"));
        // The crate's renderer must end up with a different, blue material, while the material it
        // started with keeps its colour.
        Assert.NotEqual(Color.blue, shared.GetColor("_Color"));
    }

    [Fact]
    public void CameraSitsBehindAndAboveThePlayerLookingAboveIt()
    {
        var level = new Level();
        level.Player.transform.position = new Vector3(10, 0, 0);
        level.Player.transform.eulerAngles = new Vector3(0, 90, 0);
        level.Camera.SendMessage("OnLook", new InputValue(new Vector2(1, 0)));
        Frames(1);
        // With the player at x 10 facing +x, the camera sits 7.5 units behind and 6 above.
        AssertNear(new Vector3(2.5f, 6, 0), level.Camera.transform.position);
        // (7.5, -2, 0) is the direction from the camera at (2.5, 6, 0) to (10, 4, 0), a point 4
        // above the player.
        AssertNear(new Vector3(7.5f, -2, 0).normalized, level.Camera.transform.forward);
    }

    [Fact]
    public void HeldAimKeysTurnTheHoseAndReleaseStopsIt()
    {
        var level = new Level();
        Frames(1);
        Tap(KeyCode.Tab);
        EngineHost.Press(KeyCode.L);
        Frames(5, 0.1f);
        EngineHost.Release(KeyCode.L);
        Frames(3, 0.1f);
        // L held for five 0.1 s frames turns the hose 10°, that is 20° per second. The three
        // frames after release must add nothing.
        Assert.Equal(10, level.Hose.transform.eulerAngles.y, 3);
        EngineHost.Press(KeyCode.I);
        Frames(1, 0.1f);
        Assert.Equal(358, level.Hose.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void TheTankDrainsWithTheGunOutTurnsTheSprayOffWhenEmptyAndRefills()
    {
        var level = new Level();
        var tank = level.Player.GetComponent<WaterSprayController>();
        Slider bar = level.Hud.transform.GetChild(1).GetComponent<Slider>();
        Frames(1);
        Frames(1, 10);
        // With the axe out the tank must not drain.
        Assert.Equal(100, tank.waterHealth);
        Tap(KeyCode.Tab);
        Frames(1, 20);
        // 49.9 fits a drain of 2.5 per second over 20.04 s: the tap's two 0.02 s frames plus the
        // 20 s frame (2.5 × 20.04 = 50.1).
        Assert.Equal(49.9f, bar.value, 3);
        Assert.True(level.Hose.activeSelf);
        Frames(1, 20);
        Assert.Equal(0, bar.value);
        // An empty tank must also switch the hose off.
        Assert.False(level.Hose.activeSelf);
        Frames(1, 0.4f);
        level.Player.SendMessage("OnCollisionStay", new Collision(level.Refill));
        // After a 0.4 s frame, one refill contact brings the tank to 10, and the bar mirrors it.
        Assert.Equal(10, tank.waterHealth, 3);
        Assert.Equal(10, bar.value, 3);
    }

    [Fact]
    public void TheSimpleMoverFollowsTheAxesAtItsSpeed()
    {
        var mover = Make("Mover");
        var move = mover.AddComponent<moveForward>();
        move.rb = mover.AddComponent<Rigidbody>();
        Frames(1);
        EngineHost.Press(KeyCode.D);
        EngineHost.Press(KeyCode.W);
        Frames(1, 0.1f);
        // Holding D and W for 0.1 s moves 0.5 on x and on z, 5 units per second per axis.
        AssertNear(new Vector3(0.5f, 0, 0.5f), mover.transform.position);
    }

    [Fact]
    public void FireSoundFindsItsAudioSource()
    {
        var level = new Level();
        Frames(1);
        var sound = level.Fires[0].GetComponent<FireScript>();
        // The field is private, so it is read by reflection. Renaming "source" in FireScript
        // breaks this lookup.
        var source = typeof(FireScript).GetField("source", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sound);
        Assert.Same(level.Fires[0].GetComponent<AudioSource>(), source);
    }
}
