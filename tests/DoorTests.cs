/*
 * Exercises the door-breach, axe-fracture and x-ray components in a stepped scene, using the base
 * class to advance frames, tap keys and create objects. Each test first builds its objects and
 * steps at least one frame so the components can initialise. It then moves the player, presses
 * input or advances the clock, and checks the resulting objects, active flags and materials.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorTests : SceneTest
{
    [Fact]
    public void ThePlayerNearTheBreachPointSplitsTheDoorIntoCubes()
    {
        // The centre at y 1.5 and the 3×3×0.3 scale give a door spanning x -1.5..1.5, y 0..3 and z
        // -0.15..0.15, which the cube positions below depend on.
        var door = Make("Door", new Vector3(0, 1.5f, 0));
        door.transform.localScale = new Vector3(3, 3, 0.3f);
        door.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "wood" };
        var breach = door.AddComponent<break_door>();
        breach.player = Make("Player", new Vector3(0, 0, -5));
        breach.doorBreachActivePoint = Make("Breach point", new Vector3(0, 0, -1));
        Frames(2);
        Assert.Empty(Cubes());
        breach.player.transform.position = new Vector3(0, 0, -2.5f);
        Frames(2);
        var cubes = Cubes();
        // That is a 3×3×3 grid: unit cells across the face and three 0.1 layers through the 0.3
        // depth. Centres run x -1,0,1; y 0.5,1.5,2.5; z -0.1,0,0.1.
        Assert.Equal(27, cubes.Length);
        Assert.All(cubes, cube => Assert.Equal("wood", cube.GetComponent<Renderer>().sharedMaterial.name));
        AssertNear(new Vector3(-1, 0.5f, -0.1f), cubes[0].transform.position);
        AssertNear(new Vector3(1, 2.5f, 0.1f), cubes[26].transform.position);
        AssertNear(new Vector3(1, 1, 0.1f), cubes[26].transform.localScale);
        // The door itself must be gone from the active untagged objects once the pieces exist.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "Door");
    }

    /// <summary>
    /// Pieces are recognised only as untagged objects with a Rigidbody, so any other such object in
    /// the scene would also be counted.
    /// </summary>
    static GameObject[] Cubes() =>
        GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.GetComponent<Rigidbody>() != null).ToArray();

    [Fact]
    public void TheAxeInTheTriggerWithFire1ShowsTheFractureForHalfASecond()
    {
        var level = new Level();
        var door = Make("Door");
        var fracture = Make("Fractured door");
        door.AddComponent<doorFractureScript>().fractureDoor = fracture;
        var player = level.Player.GetComponent<Collider>();
        Frames(1);
        Assert.False(fracture.activeSelf);
        // The first Tab brings the gun out, so this first Fire1 contact must leave the door
        // intact. The second Tab restores the axe before the press that counts.
        Tap(KeyCode.Tab);
        EngineHost.Press(KeyCode.Mouse0);
        door.SendMessage("OnTriggerStay", player);
        Assert.True(door.activeSelf);
        Frames(1);
        EngineHost.Release(KeyCode.Mouse0);
        Tap(KeyCode.Tab);

        EngineHost.Press(KeyCode.Mouse0);
        door.SendMessage("OnTriggerStay", player);
        Assert.Equal((false, true), (door.activeSelf, fracture.activeSelf));
        // 0.4 s into the fracture it is still shown; 0.2 s later, 0.6 s in total, it must be
        // hidden, which brackets the half-second display.
        Frames(1, 0.4f);
        Assert.True(fracture.activeSelf);
        Frames(1, 0.2f);
        Assert.False(fracture.activeSelf);
    }

    [Fact]
    public void ReleasingCShowsXRayObjectsSeeThroughThenRestoresThem()
    {
        var brick = new Material { name = "brick" };
        var glass = new Material { name = "glass" };
        var wall = Make("Wall", "xray");
        var plain = Make("Plain wall");
        foreach (var target in new[] { wall, plain }) target.AddComponent<MeshRenderer>().materials = new[] { brick, brick };
        Make("X-ray").AddComponent<ActivateXRay>().seeThroughMaterial = glass;
        Frames(1);
        // Tap presses C for one frame and releases it on the next, so the swap happens on release.
        // Only the object tagged "xray" gets glass in both material slots.
        Tap(KeyCode.C);
        Assert.Equal(new[] { glass, glass }, wall.GetComponent<MeshRenderer>().materials);
        Assert.Equal(new[] { brick, brick }, plain.GetComponent<MeshRenderer>().materials);
        // The glass must still be there 1.9 s after release and gone after 2.1 s.
        Frames(1, 1.9f);
        Assert.Equal(new[] { glass, glass }, wall.GetComponent<MeshRenderer>().materials);
        Frames(1, 0.2f);
        Assert.Equal(new[] { brick, brick }, wall.GetComponent<MeshRenderer>().materials);
    }
}
