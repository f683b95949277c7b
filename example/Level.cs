using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for a level: the objects that the Tutorial scene file holds, wired as the
/// Inspector would (tags, fields, children at the indices the scripts read). Scene files are not
/// written; Unity would load these from one.
/// </summary>
public class Level
{
    public readonly GameObject Hud, Player, Axe, WaterGun, Hose, Camera, Civilians, Outside, Timer, Game, Exit, Refill, PauseMenu;
    public readonly GameObject[] Fires;

    public Level()
    {
        Hud = Make("HUD", Vector3.zero);
        foreach (var bar in new[] { "PlayerHealth", "Water", "Timer" }) Make(bar, Vector3.zero, Hud).AddComponent<Slider>();
        var fireCount = Make("FireCount", Vector3.zero, Hud);
        fireCount.AddComponent<FireCounter>().countText = fireCount.AddComponent<Text>();

        Player = Make("Player", Vector3.zero, tag: "Player");
        Make("Body", Vector3.zero, Player);
        Axe = Make("Axe", Vector3.zero, Player);
        WaterGun = Make("WaterGun", Vector3.zero, Player);
        Make("Helmet", Vector3.zero, Player);
        Make("Tank", Vector3.zero, Player);
        Hose = Make("Hose", Vector3.zero, Player, "water");
        WaterGun.SetActive(false);
        Hose.SetActive(false);
        Hose.AddComponent<waterControllerScript>();
        Player.AddComponent<Rigidbody>();
        Player.AddComponent<Collider>();
        Player.AddComponent<Animator>();
        for (int i = 0; i < 3; i++) Player.AddComponent<AudioSource>();
        var input = Player.AddComponent<CharacterInputController>();
        (input.axe, input.waterGun, input.weapon) = (Axe, WaterGun, true);
        Player.AddComponent<PlayerControllerScript>();
        Player.AddComponent<WaterSprayController>().HealthUI = Hud;
        Player.AddComponent<playerDamageController>().HealthUI = Hud;

        Camera = Make("Main Camera", new Vector3(0, 6, -7.5f));
        Camera.AddComponent<CameraControllerScript>().player = Player;

        Fires = new[] { Fire("Fire 1", new Vector3(-2, 0, 8)), Fire("Fire 2", new Vector3(3, 0, 12)) };

        Civilians = Make("Civilians", Vector3.zero);
        Outside = Make("Outside", new Vector3(-20, 0, 0));
        for (int i = 0; i < 6; i++)
        {
            var at = i == 0 ? new Vector3(3, 0, 1) : new Vector3(-8 - 2 * i, 0, 5);
            var civilian = Make("Civilian " + (i + 1), at, Civilians).AddComponent<civilianRsecue>();
            civilian.waypoints = new[] { Make("Waypoint " + (i + 1), at + new Vector3(0, 0, 2)) };
            (civilian.outside, civilian.player) = (Outside, Player);
        }
        Timer = Make("Timer", Vector3.zero);
        var timer = Timer.AddComponent<TimerController>();
        (timer.civlians, timer.HealthUI, timer.increaseHealth) = (Civilians, Hud, 20);

        Exit = Make("Exit", new Vector3(0, 0, 20));
        Exit.AddComponent<ExitTutorial>();
        Game = Make("GameManager", Vector3.zero);
        Game.AddComponent<WinController>().tp = Exit;
        Game.AddComponent<GameQuitter>();
        Refill = Make("WaterRefill", new Vector3(-5, 0, 0), tag: "waterRefill");

        PauseMenu = Make("PauseMenu", Vector3.zero);
        PauseMenu.AddComponent<PauseMenuToggle>();
        var hidden = PauseMenu.GetComponent<CanvasGroup>();
        (hidden.alpha, hidden.interactable, hidden.blocksRaycasts) = (0, false, false);
    }

    /// <summary>A fire with its own health bar: HealthUI's first child holds the Slider.</summary>
    static GameObject Fire(string name, Vector3 at)
    {
        var fire = Make(name, at, tag: "Fire");
        var healthBar = Make("HealthBar", at, fire);
        Make("Slider", at, healthBar).AddComponent<Slider>();
        fire.AddComponent<FireDamageController>().HealthUI = healthBar;
        fire.AddComponent<AudioSource>();
        fire.AddComponent<FireScript>();
        return fire;
    }

    public static GameObject Make(string name, Vector3 at, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        made.transform.position = at;
        return made;
    }

    public string ShowHud() =>
        $"{Hud.transform.GetChild(3).GetComponent<Text>().text}  health {Bar(0):0}  water {Bar(1):0}  time {Bar(2):0}";

    float Bar(int child) => Hud.transform.GetChild(child).GetComponent<Slider>().value;
}
