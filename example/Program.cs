// The start: plays the host's part that Unity would. It presses Play on the main menu, builds the
// Tutorial's objects when that scene loads, then steps frames with the keys and contacts that a
// player and the engine's physics would give: gun out, spray each fire out, rescue a civilian,
// walk into the exit. It prints the HUD when it changes and each scene change, and stops in Level1.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

var screen = Console.Out;
Console.SetOut(TextWriter.Null); // the scripts' Debug.Log goes to the player's log, not the screen
EngineHost.Reset("MainMenu");
screen.WriteLine("scene: MainMenu");
new GameObject("Menu").AddComponent<MainMenu>().PlayGame(); // the Play button

Level level = null;
string scene = SceneManager.GetActiveScene().name, hud = null;
int frames = 0;

void Frame()
{
    EngineHost.Step(0.02f);
    frames++;
    if (SceneManager.GetActiveScene().name != scene)
    {
        scene = SceneManager.GetActiveScene().name;
        screen.WriteLine("scene: " + scene);
        level = scene == "Tutorial" ? new Level() : null;
    }
    else if (level != null && level.ShowHud() != hud) screen.WriteLine(hud = level.ShowHud());
}

void Tap(KeyCode key)
{
    EngineHost.Press(key);
    Frame();
    EngineHost.Release(key);
    Frame();
}

Frame();
Frame();
Tap(KeyCode.Tab);
screen.WriteLine("gun out");
foreach (var fire in level.Fires)
{
    while (fire.activeSelf)
    {
        fire.SendMessage("OnParticleCollision", level.Hose);
        Frame();
    }
    screen.WriteLine(fire.name + " is out");
}
Tap(KeyCode.H);
screen.WriteLine($"rescued {WinController.civilianCounter} of 6");
level.Player.SendMessage("OnMove", new InputValue(new Vector2(0, 1)));
bool entered = false;
while (scene == "Tutorial" && !EngineHost.HasQuit && frames < 2000)
{
    if (!entered && Vector3.Distance(level.Player.transform.position, level.Exit.transform.position) < 1)
    {
        entered = true;
        level.Exit.SendMessage("OnTriggerEnter", level.Player.GetComponent<Collider>());
    }
    Frame();
}
return scene == "Level1" ? 0 : 1;
