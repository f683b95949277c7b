/*
 * Checks the fire rules: the HUD fire counter, hose damage to fire health, timed hits on the
 * simpler fire, water turning walls to an extinguished material, fire spreading, and the first
 * fire starting. The counter and damage tests use the Level fixture's HUD and two fires; the other
 * tests build bare tagged objects. Contacts are delivered with SendMessage to the handler by name,
 * so the handler method names must stay as they are.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FireTests : SceneTest
{
    [Fact]
    public void FireCounterShowsActiveFiresAsTheyGoOutOrSpawn()
    {
        var level = new Level();
        // The fourth HUD child holds the fire counter text.
        Text count = level.Hud.transform.GetChild(3).GetComponent<Text>();
        Frames(1);
        Assert.Equal("Fire:2", count.text);
        // Zeroing one fire's health and waiting two frames must bring the count from 2 to 1.
        level.Fires[0].GetComponent<FireDamageController>().FireHealth = 0;
        Frames(2);
        Assert.Equal("Fire:1", count.text);
        // A copy of the second fire must raise the count back to 2. This shows the counter
        // reflects the fires present, not just decrements.
        Object.Instantiate(level.Fires[1]);
        Frames(1);
        Assert.Equal("Fire:2", count.text);
    }

    [Fact]
    public void WaterDrainsFireHealthPerSecondAndTheFireGoesOutAtZero()
    {
        var level = new Level();
        var fire = level.Fires[0];
        var health = fire.GetComponent<FireDamageController>();
        Slider bar = health.HealthUI.transform.GetChild(0).GetComponent<Slider>();
        Frames(1, 0.5f);
        // An axe particle hit must leave fire health at 100; only the hose damages the fire.
        fire.SendMessage("OnParticleCollision", level.Axe);
        Frames(1, 0.5f);
        Assert.Equal(100, health.FireHealth);

        fire.SendMessage("OnParticleCollision", level.Hose);
        Frames(1, 0.5f);
        // A hose hit followed by a 0.5 s frame costs 30, and the health bar must mirror the value.
        Assert.Equal(70, health.FireHealth, 3);
        Assert.Equal(70, bar.value, 3);
        // Each further hit costs another 30: 70 → 40 → 10 → -20. The fire must stay active before
        // each hit and be inactive after the third.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(fire.activeSelf);
            fire.SendMessage("OnParticleCollision", level.Hose);
            Frames(1, 0.5f);
        }
        Assert.False(fire.activeSelf);
        // The static counter shows the Level's other fire still burning.
        Assert.Equal(1, WinController.fireCounter);
    }

    [Fact]
    public void EachTimedHitTakesTwentyAndTheFireIsDestroyedAtZero()
    {
        var fire = Make("Fire", "Fire");
        var controller = fire.AddComponent<FireController>();
        var water = Make("Water", "water");
        Frames(1, 0.25f);
        fire.SendMessage("OnParticleCollision", water);
        Frames(1, 0.25f);
        // A hit followed by a 0.25 s frame costs exactly 20. The three frames without a hit after
        // it must cost nothing.
        Assert.Equal(80, controller.fire_health);
        Frames(3, 0.25f);
        Assert.Equal(80, controller.fire_health);
        // Four more hits take 80 → 60 → 40 → 20 → 0. Exactly one Fire-tagged object must exist
        // before each hit, and none once health reaches zero.
        for (int i = 0; i < 4; i++)
        {
            Assert.Single(GameObject.FindGameObjectsWithTag("Fire"));
            fire.SendMessage("OnParticleCollision", water);
            Frames(1, 0.25f);
        }
        Assert.Empty(GameObject.FindGameObjectsWithTag("Fire"));
    }

    [Fact]
    public void WaterOnAWallExtinguishesItAndTheHitFlagLastsUntilLateUpdate()
    {
        var extinguished = new Material { name = "extinguished" };
        // Attaches WaterCollision with a renderer to a target and points it at that target and the
        // shared extinguished material.
        WaterCollision Spray(GameObject target)
        {
            var collision = target.AddComponent<WaterCollision>();
            target.AddComponent<MeshRenderer>();
            (collision.obj, collision.extinguished) = (target, extinguished);
            return collision;
        }
        var wall = Make("Wall", "wall");
        var door = Make("Door");
        Spray(wall);
        Spray(door);
        Frames(1);
        door.SendMessage("OnParticleCollision", Make("Water", "water"));
        // The untagged door keeps its material; only the object tagged "wall" switches.
        Assert.NotSame(extinguished, door.GetComponent<MeshRenderer>().sharedMaterial);
        wall.SendMessage("OnParticleCollision", Make("Water", "water"));
        // The static hit flag is set right after a wall contact and must be cleared after one more
        // frame.
        Assert.True(WaterCollision.particleCollision);
        Assert.Same(extinguished, wall.GetComponent<MeshRenderer>().sharedMaterial);
        Frames(1);
        Assert.False(WaterCollision.particleCollision);
    }

    [Fact]
    public void EveryTwentySecondsAFireSpreadsSixUnitsFromAnother()
    {
        Make("Fire", new Vector3(1, 0, 1)).tag = "Fire";
        var prefab = EngineHost.Prefab("Fire prefab");
        prefab.tag = "Fire";
        Make("Spawner").AddComponent<fireSpawner>().firePrefab = prefab;
        Frames(1);
        // There are two Fire-tagged objects after the first frame and still two at about 19 s. A
        // third must appear once the clock passes 20 s.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fire").Length);
        Frames(1, 19);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fire").Length);
        Frames(1, 1.5f);
        var fires = GameObject.FindGameObjectsWithTag("Fire").Select(f => f.transform.position).ToList();
        Assert.Equal(3, fires.Count);
        // Each later fire must sit exactly 6 units from an earlier one, at the same height and
        // along x or z. The check relies on the returned order listing each spread fire after its
        // source.
        for (int i = 1; i < fires.Count; i++)
            Assert.Contains(fires.Take(i), earlier => Vector3.Distance(earlier, fires[i]) == 6 && earlier.y == fires[i].y
                && (earlier.x == fires[i].x || earlier.z == fires[i].z));
    }

    [Fact]
    public void FiveSecondsInOneFireStartsAtAChild()
    {
        var building = Make("Building");
        Make("Kitchen", new Vector3(10, 0, 0), building);
        Make("Garage", new Vector3(-10, 0, 4), building);
        var prefab = EngineHost.Prefab("Fire prefab");
        prefab.tag = "Fire";
        building.AddComponent<setFire>().fire = prefab;
        Frames(1);
        // After 4.02 s no fire exists; by 6.02 s exactly one exists at one child's x position,
        // either 10 or -10.
        Frames(1, 4);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Fire"));
        Frames(1, 2);
        var fire = Assert.Single(GameObject.FindGameObjectsWithTag("Fire"));
        Assert.Contains(fire.transform.position.x, new[] { 10f, -10f });
        // Ten more seconds must not add a second fire, so the start happens once.
        Frames(10, 1);
        Assert.Single(GameObject.FindGameObjectsWithTag("Fire"));
    }
}
