// The scene table: each of the game's three scenes built the way its scene file fills the scripts'
// fields. Art and prefabs are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Loading_Construction"] = () => new GameObject("Loading").AddComponent<Loading>();
        Engine.Scenes["MainMenu"] = BuildMainMenu;
        Engine.Scenes["GamePlay"] = BuildGamePlay;
    }

    static void BuildMainMenu()
    {
        MainMenu menu = Fill(new GameObject("MainMenu").AddComponent<MainMenu>(), ("LevelButtons", 13));
        foreach (Button button in menu.LevelButtons)
        {
            button.enabled = false;
            new GameObject("Image").transform.parent = button.transform;
        }
        menu.sound.gameObject.AddComponent<Image>();
    }

    static void BuildGamePlay()
    {
        PlayUI ui = Fill(new GameObject("PlayUI").AddComponent<PlayUI>(), ("StationSound", 3), ("BackGroundMusics", 2), ("FirstLeaderPickL3Fr", 2), ("blocksOffLevel3", 2), ("SnowTex", 3), ("ForestTex", 3));
        foreach (GameObject vehicle in new[] { ui.Truck, ui.Rolller, ui.TowTruck, ui.TowTruck2 })
        {
            vehicle.AddComponent<RCCCarControllerV2>();
            vehicle.AddComponent<RCCCarCameraConfig>();
        }
        ui.RccCamera.AddComponent<RCCCarCamera>();
        ui.RccCamera.SetActive(true);
        ui.trn.terrainData = new TerrainData();
        ui.PlayPanel.SetActive(true);
        ui.GameControl.SetActive(true);
        new GameObject("CockpitCam").AddComponent<Camera>();
        GameObject orbit = new GameObject("OrbitCam");
        orbit.AddComponent<Camera>().enabled = false;
        orbit.AddComponent<OrbitCamera>().target = ui.Truck.transform;
        new GameObject("PassengerViewCam").AddComponent<Camera>().enabled = false;
        new GameObject("Directional Light").AddComponent<Light>();
        Text timesUp = new GameObject("TimesUpText").AddComponent<Text>();
        timesUp.enabled = false;
        timesUp.transform.parent = ui.LevelFailPanel.transform;
        foreach (Lvl2ManageForestAgain manager in new Lvl2ManageForestAgain[] { ui.LevelOneCity.AddComponent<Level1City>(), ui.LevelOne.AddComponent<GeberatePoint>(), ui.LevelOneSnow.AddComponent<Level1Snow>(), ui.LevelTwos.AddComponent<Level2RollerWork>() })
        {
            Fill(manager, ("Tex", 1), ("Concrete", 3));
            foreach (GameObject piece in manager.Concrete)
            {
                piece.AddComponent<Renderer>().materials = new[] { new Material { name = "Concrete" } };
            }
        }
        BuildTrackLaying(ui);
        BuildSceneComponents(ui);
    }

    /// <summary>
    /// The crawler, the frame counter, a passenger at station five and a tyre that follows another.
    /// </summary>
    static void BuildSceneComponents(PlayUI ui)
    {
        ui.Crawler.tag = "Pickup";
        ui.Crawler.AddComponent<MoveCrawler>();
        Fill(new GameObject("FPSDisplay").AddComponent<FPSDisplay>());
        GameObject passenger = new GameObject("Passenger");
        passenger.transform.parent = ui.TrainStationFive.transform;
        passenger.AddComponent<MaleMoveTowardsTrain>();
        GameObject stop = new GameObject("Wp2");
        stop.transform.parent = ui.TrainStationFive.transform;
        stop.transform.position = new Vector3(1.8f, 0, 2.4f);
        GameObject rearTyre = new GameObject("RearTyre");
        GameObject frontTyre = new GameObject("FrontTyre");
        rearTyre.transform.parent = frontTyre.transform.parent = ui.Truck.transform;
        frontTyre.AddComponent<ParentTyre>().SetParentTyre = rearTyre;
    }

    /// <summary>
    /// Level5 with its crane on the tow truck: the hook and the lift ride on the crane's cylinder.
    /// </summary>
    static void BuildTrackLaying(PlayUI ui)
    {
        Level5 track = new GameObject("Level5").AddComponent<Level5>();
        track.liftcontrol = ui.LiftControl;
        Fill(track, ("Blink", 4), ("Hitcheck", 4), ("TrailTrack", 4), ("TruckTrack", 4), ("DesertBlink", 4), ("DesertHitcheck", 4), ("DesertTrailTrack", 4));
        track.TowTruckCamera.AddComponent<Animator>();
        track.TowTruckCylinder.AddComponent<Animation>();
        track.TowTruckCylinder.transform.parent = ui.TowTruck.transform;
        track.TowTruckCylinder.SetActive(true);
        track.hook.transform.parent = track.TowTruckCylinder.transform;
        track.hook.transform.position = track.hookPos.transform.position;
        track.hook.SetActive(true);
        HookForward hook = Fill(track.hook.AddComponent<HookForward>());
        hook.ExtraPoint.position = track.hookPos.transform.position + new Vector3(0, 0, 2);
        hook.speed = 1;
        UpDownRailTrack lift = Fill(new GameObject("Lift").AddComponent<UpDownRailTrack>());
        lift.transform.parent = track.TowTruckCylinder.transform;
        lift.TopPoint.position = new Vector3(0, 1, 0);
        lift.speed = 1;
        Fill(new GameObject("GameManager").AddComponent<GameManager>());
        new GameObject("TimeControl").AddComponent<TimeControl>().TimeText = ui.TimeText;
        new GameObject("Train").AddComponent<TrainMove>().speed = 5;
    }

    /// <summary>
    /// Fills each unset public field of a script with a new object named after the field: a GameObject
    /// starts inactive, a component field gets an object carrying that component, an asset is a blank
    /// placeholder, and an array gets the length given for it, else none.
    /// </summary>
    static T Fill<T>(T script, params (string field, int length)[] lengths) where T : Component
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Make(type, field.Name));
                continue;
            }
            Array array = Array.CreateInstance(type, lengths.Where(l => l.field == field.Name).Select(l => l.length).FirstOrDefault());
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Make(type, field.Name + i), i);
            }
            field.SetValue(script, array);
        }
        return script;
    }

    /// <summary>
    /// A scene object stands at a place of its own, a step along x from the one made before it.
    /// </summary>
    static UnityEngine.Object Make(Type type, string name)
    {
        if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
        {
            GameObject placeholder = new GameObject(name);
            placeholder.transform.position = new Vector3(Engine.Objects.Count, 0, 0);
            placeholder.SetActive(type != typeof(GameObject));
            return type == typeof(GameObject) ? placeholder : type == typeof(Transform) ? placeholder.transform : placeholder.AddComponent(type);
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
