// The start: plays the engine's and the scene's part for one job a run. It builds the job's objects
// from the scripts in src/, fills their fields as the scene's Inspector would, sends the engine's
// messages, presses the buttons that WORDS name, and prints what the scripts changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The first command-line word picks one of these jobs, and the rest go to it as WORDS. Both
    /// drag jobs run Race. They differ only in which start-zone script is put on the "Start zone"
    /// object.
    /// </summary>
    static readonly Dictionary<string, Action<string[]>> Jobs = new Dictionary<string, Action<string[]>>
    {
        ["colour"] = Colour, ["garage"] = Garage, ["drag"] = words => Race(Add<DragManager>("Start zone"), words),
        ["dragnet"] = words => Race(Add<DragTrigger>("Start zone"), words), ["axle"] = Axle, ["zones"] = Zones,
        ["daynight"] = DayNight, ["owner"] = Owner, ["exhaust"] = Exhaust, ["horn"] = Horn, ["hornnet"] = HornNet,
        ["quality"] = Quality, ["cargo"] = Cargo, ["interstitial"] = Interstitial, ["nickname"] = Nickname, ["rewards"] = Rewards,
    };

    public static void Main(string[] args)
    {
        // A missing or unknown job prints the usage and returns before PlayerPrefs.Save, so
        // PlayerPrefs.txt is left as it was.
        if (args.Length == 0 || !Jobs.ContainsKey(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- JOB [WORDS...]; jobs: " + string.Join(" ", Jobs.Keys));
            return;
        }
        Jobs[args[0]](args.Skip(1).ToArray());
        // Writes every key back to the file, both those read from PlayerPrefs.txt and those the
        // job's scripts set, so a later run starts from what this one saved.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An object made inactive here gets no SendMessage. Engine.Frame neither starts nor updates
    /// its scripts until something switches it on.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each call makes a new active object, so two calls with one name give two distinct objects.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Names count up from first: Parts("digit ", 5, 1) gives "digit 1" to "digit 5", all active.
    /// </summary>
    static GameObject[] Parts(string name, int count, int first = 0) => Enumerable.Range(first, count).Select(i => Obj(name + i)).ToArray();

    /// <summary>
    /// Reads only the first word. No words gives 0, and a word that is not an integer makes
    /// int.Parse throw.
    /// </summary>
    static int Number(string[] words) => words.Length > 0 ? int.Parse(words[0]) : 0;

    static string On(GameObject o) => o.activeSelf ? "on" : "off";

    /// <summary>
    /// "none" stands in when no part is active, so the printed line never ends empty.
    /// </summary>
    static string Shown(GameObject[] parts) => string.Join(" ", parts.Where(p => p.activeSelf).Select(p => p.name).DefaultIfEmpty("none"));

    /// <summary>
    /// NonPublic lets the example fill private Inspector fields. If the script lacks the named
    /// field, GetField returns null and SetValue then throws.
    /// </summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);

    /// <summary>
    /// Runs evenly from (0, 0.5, 1) to (1, 0.5, 0). With 22 colours, index 11 is about (0.524, 0.5,
    /// 0.476).
    /// </summary>
    static Color[] Palette(int count) => Enumerable.Range(0, count).Select(i => new Color(i / (count - 1f), 0.5f, 1 - i / (count - 1f))).ToArray();

    /// <summary>
    /// Both copies of a networked object get one viewID, which is how the Photon RPC here finds
    /// every copy to call.
    /// </summary>
    static void View(GameObject o, int viewID, bool mine)
    {
        PhotonView view = o.AddComponent<PhotonView>();
        view.viewID = viewID;
        view.isMine = mine;
    }

    /// <summary>The owner's copy and another client's copy of one networked object.</summary>
    static GameObject[] Copies(string name, int viewID, Action<GameObject> build) => new[] { true, false }.Select(mine =>
    {
        // The owner's copy comes first in the result, so index 0 is the owner and index 1 the
        // other client.
        GameObject o = new GameObject(name + (mine ? " (owner)" : " (other client)"));
        View(o, viewID, mine);
        build(o);
        return o;
    }).ToArray();

    /// <summary>A player's car, started on its owner's client, with its spawn point 50 m behind.</summary>
    static GameObject Car(string player, int place)
    {
        // The Collider lets Touch hand this car to trigger messages, and viewID 100 + place keeps
        // each car's RPCs to its own copies.
        GameObject car = new GameObject(player + "'s car") { tag = "Player" };
        car.AddComponent<Collider>();
        View(car, 100 + place, true);
        PlayerInfo info = car.AddComponent<PlayerInfo>();
        info.nickname = Add<Text>(player + "'s name tag");
        info.SpawnPoint = Obj(player + "'s spawn").transform;
        // Place 1 puts the car at (5, 0, 0) and its spawn at (5, 0, -50).
        info.SpawnPoint.position = new Vector3(place * 5, 0, -50);
        car.transform.position = new Vector3(place * 5, 0, 0);
        // PlayerInfo.Start sends the name it finds here by RPC, so the name must be set before the
        // frame. Earlier cars' scripts have already started and keep their own names.
        PhotonNetwork.playerName = player;
        // This frame also starts every other active script not yet started, so in Race the start
        // zone's Start runs while Ann's car is built.
        Engine.Frame(0);
        return car;
    }

    /// <summary>
    /// The other object's Collider goes as the single argument, as in Unity's trigger messages;
    /// without a Collider the argument is null.
    /// </summary>
    static void Touch(GameObject o, string message, GameObject other) => o.SendMessage(message, other.GetComponent<Collider>());

    /// <summary>NAME enters the zone of that name, -NAME leaves it.</summary>
    static void Zone(GameObject o, string word) =>
        Touch(o, word.StartsWith("-") ? "OnTriggerExit" : "OnTriggerEnter", Add<Collider>(word.TrimStart('-')).gameObject);

    static void Colour(string[] words)
    {
        GameObject[] trucks = Copies("Truck", 1, o =>
        {
            Renderer renderer = o.AddComponent<MeshRenderer>();
            // Index 0 is the body, and materialIndex1 to 3 point at the other three materials.
            renderer.materials = new[] { "body", "battery", "HYD", "chassis" }.Select(n => new Material { name = n }).ToArray();
            ColorLoader loader = o.AddComponent<ColorLoader>();
            loader.Colors = Palette(22);
            loader.CarID = "0";
            loader.Renderers = renderer;
            loader.materialIndex1 = 1;
            loader.materialIndex2 = 2;
            loader.materialIndex3 = 3;
        });
        // One frame starts the ColorLoader on both copies, the owner's first.
        Engine.Frame(0);
        // The key ends in the CarID set above; a key never saved reads 0.
        Console.WriteLine("saved TruckColor0 = " + PlayerPrefs.GetInt("TruckColor0"));
        foreach (GameObject truck in trucks)
            Console.WriteLine(truck.name + ": " + string.Join(", ", truck.GetComponent<Renderer>().materials.Select(m => m.name + " " + m.color)));
    }

    static void Garage(string[] words)
    {
        Color[] palette = Palette(22);
        GameObject car = new GameObject("Garage car") { tag = "Wheels" };
        car.AddComponent<MeshRenderer>().material = new Material { name = "factory paint", color = new Color(1, 1, 1) };
        ColorLoaders loaders = car.AddComponent<ColorLoaders>();
        // Seven paints are built from the first seven palette colours, named "paint 0" to "paint
        // 6".
        loaders.Colors = palette.Take(7).Select((c, i) => new Material { name = "paint " + i, color = c }).ToArray();
        loaders._car = car;
        loaders.CarID = "0";
        ColorPicker1 picker = Add<ColorPicker1>("Colour buttons");
        picker.Colors = palette;
        Engine.Frame(0);
        // The key follows the saved SelectedVehicle. It is read after the frame so any value Start
        // wrote is seen, and with none saved it is TruckColor0.
        string key = "TruckColor" + PlayerPrefs.GetInt("SelectedVehicle");
        Material paint = car.GetComponent<MeshRenderer>().material;
        Console.WriteLine($"saved {key} = {PlayerPrefs.GetInt(key)}; the garage car wears {paint.name} {paint.color}");
        foreach (string word in words)
        {
            // Each word is a colour index handed to SetColor; a non-integer word throws before the
            // button is pressed.
            picker.SetColor(int.Parse(word));
            Console.WriteLine($"colour button {word}: saved {key} = {PlayerPrefs.GetInt(key)}; the garage car wears {paint.name} {paint.color}");
        }
    }

    /// <summary>Ann and Bob race from the start zone, Cid is a third car; WORDS reach the finish in turn.</summary>
    static void Race(MonoBehaviour script, string[] words)
    {
        // dynamic lets one body fill the same-named fields of DragManager and DragTrigger. A name
        // that one type lacks throws at run time, not at build.
        dynamic zone = script;
        DragFinish finish = Add<DragFinish>("Finish");
        // The finish starts off, so trigger messages sent to it are dropped until a start-zone
        // script switches it on.
        finish.gameObject.SetActive(false);
        // The zone and the finish share one pair of win panels.
        zone.Win1 = finish.Win1 = Obj("Win1 panel", false);
        zone.Win2 = finish.Win2 = Obj("Win2 panel", false);
        zone._drag_finish_trigger = finish;
        zone.finish = finish.gameObject;
        zone.Nick1Label = Add<Text>("Nick1 label");
        zone.Nick2Label = Add<Text>("Nick2 label");
        zone.PreStart = Obj("PreStart", false);
        zone.Trig = Obj("Trig");
        zone.Trig1 = Obj("Trig1");
        GameObject[] digits = Parts("digit ", 5, 1);
        // The five digits land in CountdownDigit1 to CountdownDigit5 through Set, which also
        // reaches private fields.
        for (int i = 0; i < 5; i++) Set(script, "CountdownDigit" + (i + 1), digits[i]);
        // Ann, Bob and Cid get places 0, 1 and 2.
        Dictionary<string, GameObject> cars = new[] { "Ann", "Bob", "Cid" }.Select((p, i) => (p, car: Car(p, i))).ToDictionary(c => c.p, c => c.car);
        void Show(string step) => Console.WriteLine($"{step}: slots [{zone.Nick1Label.text}] [{zone.Nick2Label.text}], " +
            $"{Shown(digits)}, PreStart {On(zone.PreStart)}, Trig {On(zone.Trig)}, finish {On(finish.gameObject)}, " +
            $"Win1 {On(finish.Win1)}, Win2 {On(finish.Win2)}" + (script is DragTrigger t ? $", Go {t.Go}" : ""));
        // The frame after the touch gives Update a turn to react before the state is printed.
        void Enter(string player) { Touch(script.gameObject, "OnTriggerEnter", cars[player]); Engine.Frame(0); Show(player + " enters"); }
        Enter("Ann");
        Enter("Bob");
        Enter("Cid");
        // Shows where entering as a third car left Cid, and whether his car was switched off.
        Console.WriteLine($"Cid's car at {cars["Cid"].transform.position}, active {cars["Cid"].activeSelf}");
        // DragManager only: Bob leaves, and ten one-second frames let any coroutine wait of up to
        // 10 s run out. The zero-length frame then lets Update see the result before both racers
        // enter again.
        if (script is DragManager)
        {
            Touch(script.gameObject, "OnTriggerExit", cars["Bob"]);
            Show("Bob leaves");
            for (int s = 0; s < 10; s++) Engine.Frame(1);
            Engine.Frame(0);
            Show($"Ann alone 10 s, her car at {cars["Ann"].transform.position}");
            Enter("Ann");
            Enter("Bob");
        }
        // Each Frame(1) ends a WaitForSeconds(1) and steps its coroutine once, so a countdown of
        // one-second waits moves one step per printed line.
        for (int s = 1; s <= 13; s++)
        {
            Engine.Frame(1);
            Show($"{s} s");
        }
        // DragTrigger only: both racers drive off and Ann comes back, and the line after prints
        // whether her car is still active.
        if (script is DragTrigger)
        {
            Touch(script.gameObject, "OnTriggerExit", cars["Ann"]);
            Touch(script.gameObject, "OnTriggerExit", cars["Bob"]);
            Show("Ann and Bob drive off");
            Enter("Ann");
            Console.WriteLine($"Ann's car active {cars["Ann"].activeSelf}");
        }
        // Each word must be Ann, Bob or Cid; any other name throws KeyNotFoundException. While the
        // finish is off the touch is dropped, and DragFinish counts it only for the cars it holds
        // as _P1 and _P2.
        foreach (string player in words)
        {
            Touch(finish.gameObject, "OnTriggerEnter", cars[player]);
            Show(player + " reaches the finish");
        }
        if (script is DragTrigger trigger)
        {
            // Reset is called as the Reset button would call it, and the frame lets Update run
            // after it.
            trigger.Reset();
            Engine.Frame(0);
            Show("Reset button");
        }
    }

    static void Axle(string[] words)
    {
        Drivetrain axle = Add<Drivetrain>("Axle");
        Transform left = Obj("Left wheel").transform, right = Obj("Right wheel").transform;
        Set(axle, "_leftWheel", left);
        Set(axle, "_rightWheel", right);
        axle.LeftCollider = left.gameObject.AddComponent<RCC_WheelCollider>();
        axle.RightCollider = right.gameObject.AddComponent<RCC_WheelCollider>();
        // WORDS are read in pairs of left and right wheel heights, and an odd word at the end is
        // skipped. InvariantCulture makes "0.1" parse with a dot whatever the machine's locale, so
        // "0.1 -0.1" lifts the left wheel and drops the right.
        for (int i = 0; i + 1 < words.Length; i += 2)
        {
            left.localPosition = new Vector3(-1, float.Parse(words[i], CultureInfo.InvariantCulture), 0);
            right.localPosition = new Vector3(1, float.Parse(words[i + 1], CultureInfo.InvariantCulture), 0);
            // One 0.02 s frame lets the axle's Update follow the wheels.
            Engine.Frame(0.02f);
            Console.WriteLine($"wheels {words[i]} and {words[i + 1]}: axle at {axle.transform.localPosition} turned {axle.transform.rotation}, " +
                $"camber left {axle.LeftCollider.camber:0.###} right {axle.RightCollider.camber:0.###}");
        }
    }

    static void Zones(string[] words)
    {
        GameObject car = Car("Ann", 0);
        // The car moves to z = 300 while its spawn stays at (0, 0, -50), so a send back to spawn
        // shows in the printed position.
        car.transform.position = new Vector3(0, 0, 300);
        // No frame runs after EngineKill is added, so in this job it gets only the trigger
        // messages, not Start or Update.
        EngineKill kill = car.AddComponent<EngineKill>();
        kill.Warning = Obj("Warning panel", false);
        kill.BIGWHEEL = Obj("BIGWHEEL panel", false);
        kill._warning = Add<Text>("Warning text");
        kill.Car = car.AddComponent<RCC_CarControllerV3>();
        // Health starts full at 100 of 100.
        kill.Car.curHealth = kill.Car.maxHealth = 100;
        kill.PlayerUi = car.GetComponent<PlayerInfo>();
        foreach (string word in words)
        {
            Zone(car, word);
            Console.WriteLine($"{(word.StartsWith("-") ? "leaves" : "enters")} {word.TrimStart('-')}: warning {On(kill.Warning)} \"{kill._warning.text}\", " +
                $"health {kill.Car.curHealth}, car at {car.transform.position}, BIGWHEEL panel {On(kill.BIGWHEEL)}");
        }
    }

    static void DayNight(string[] words)
    {
        GameObject[] suns = Copies("Sun", 2, o =>
        {
            o.AddComponent<Light>().intensity = 3;
            o.AddComponent<AudioSource>();
            Game_Light cycle = o.AddComponent<Game_Light>();
            cycle.day = new Color(0.8f, 0.9f, 1);
            cycle.night = new Color(0.05f, 0.05f, 0.2f);
            cycle.Al_Day = new Color(1, 1, 1);
            cycle.Al_Day_Night = new Color(0.6f, 0.5f, 0.5f);
            cycle.Al_night = new Color(0.1f, 0.1f, 0.3f);
            cycle.speed = 0.01f;
            cycle.wolf_sound = new AudioClip { name = "wolf" };
            cycle.cock_sound = new AudioClip { name = "cock" };
        });
        // The frame starts both copies before either joins the room.
        Engine.Frame(0);
        // The other client's copy is told it joined while isMasterClient is false, then the
        // owner's while it is true, so only the owner's copy sees itself as master.
        PhotonNetwork.isMasterClient = false;
        suns[1].SendMessage("OnJoinedRoom");
        PhotonNetwork.isMasterClient = true;
        suns[0].SendMessage("OnJoinedRoom");
        int seconds = Number(words);
        for (int s = 1; s <= seconds; s++)
        {
            Engine.Frame(1);
            // Each second the owner's copy writes into a fresh stream. The values queued there
            // become, in the same order, the incoming data of the other copy's reading stream.
            PhotonStream stream = new PhotonStream(true, null);
            suns[0].SendMessage("OnPhotonSerializeView", stream, new PhotonMessageInfo());
            suns[1].SendMessage("OnPhotonSerializeView", new PhotonStream(false, stream.ToArray()), new PhotonMessageInfo());
            // Prints every tenth second and the last, so 25 seconds gives lines at 10, 20 and 25.
            // The fog and ambient colours are static, shared by both copies.
            if (s % 10 != 0 && s != seconds) continue;
            Console.WriteLine($"{s} s: master's light {suns[0].GetComponent<Light>().intensity:0.00}, other client's {suns[1].GetComponent<Light>().intensity:0.00}, " +
                $"fog {RenderSettings.fogColor}, ambient {RenderSettings.ambientSkyColor}");
        }
    }

    static void Owner(string[] words)
    {
        // The truck copies share viewID 3 and each gets its own cab camera, so the printout
        // compares what ISMINE does to the camera on the owner's copy and on the other client's.
        GameObject[] trucks = Copies("Truck", 3, o => o.AddComponent<ISMINE>()._GO = Obj(o.name + "'s cab camera"));
        Engine.Frame(0);
        foreach (GameObject seen in trucks.Select(t => t.GetComponent<ISMINE>()._GO)) Console.WriteLine(seen.name + ": " + On(seen));
    }

    /// <summary>
    /// Car 1 with four exhausts; the saved key is 1ExhaustID.
    /// </summary>
    static void Exhaust(string[] words) => Chosen<T_Exhaust>("Exhaust", 4, (truck, parts) => { truck.carID = 1; truck.Exhausts = parts; });

    /// <summary>
    /// Car 1 with seven horns; the saved key is 1HornID.
    /// </summary>
    static void Horn(string[] words) => Chosen<T_Horn>("Horn", 7, (truck, parts) => { truck.carID = 1; truck.Horns = parts; });

    /// <summary>Car 1 with one of its parts shown, as saved under "1" + part + "ID".</summary>
    static void Chosen<T>(string part, int count, Action<T, GameObject[]> wire) where T : Component, new()
    {
        // Parts are named in lower case from 0, e.g. "horn 0" to "horn 6", and all start active.
        GameObject[] parts = Parts(part.ToLower() + " ", count);
        wire(Add<T>("Truck"), parts);
        Engine.Frame(0);
        Console.WriteLine($"saved 1{part}ID = {PlayerPrefs.GetInt("1" + part + "ID")}; shown: {Shown(parts)}");
    }

    static void HornNet(string[] words)
    {
        // Each copy, under viewID 4, has its own seven horns and car controller.
        GameObject[] trucks = Copies("Truck", 4, o =>
        {
            T_HornNetwork horns = o.AddComponent<T_HornNetwork>();
            horns.carID = 1;
            horns.Car = o.AddComponent<RCC_CarControllerV3>();
            horns.Horns = Parts(o.name + " horn ", 7);
            // HornMaxHealth0 to HornMaxHealth6 get 100, 150 and so on up to 400 for horn 6.
            for (int i = 0; i < 7; i++) Set(horns, "HornMaxHealth" + i, 100 + 50 * i);
        });
        // Awake is sent by hand because Engine.Frame never calls it. No frame runs here, so Start
        // and Update stay uncalled.
        foreach (GameObject truck in trucks) truck.SendMessage("Awake");
        Console.WriteLine($"saved 1HornID = {PlayerPrefs.GetInt("1HornID")}");
        foreach (T_HornNetwork horns in trucks.Select(t => t.GetComponent<T_HornNetwork>()))
            Console.WriteLine($"{horns.gameObject.name}: shown {Shown(horns.Horns)}, maxHealth {horns.Car.maxHealth}");
    }

    static void Quality(string[] words)
    {
        TerrainQuality quality = Add<TerrainQuality>("Quality");
        quality.terrain = Add<Terrain>("Terrain");
        // The terrain, grass and camera get set starting values, so the printout shows which of
        // them the script changed.
        quality.terrain.basemapDistance = 1000;
        quality.terrain.heightmapPixelError = 5;
        quality.Grass = Add<Terrain>("Grass");
        quality.Grass.drawTreesAndFoliage = true;
        quality.Grass.detailObjectDistance = 80;
        quality.Grass.detailObjectDensity = 1;
        quality.GRass_Sun = Obj("Grass sun");
        quality.camera = Add<Camera>("Camera");
        quality.camera.farClipPlane = 1000;
        // The three water fields are filled inside the array, so water lists them as low, good,
        // high.
        GameObject[] water = { quality.Water_Lou = Obj("low water"), quality.Water_Good = Obj("good water"), quality.Water_Hight = Obj("high water") };
        // The frame runs TerrainQuality's Start and Update.
        Engine.Frame(0);
        Terrain terrain = quality.terrain, grass = quality.Grass;
        // Keys never saved print as 0.
        Console.WriteLine($"saved: " + string.Join(", ", new[] { "WaterID", "GrassID", "pixelID", "distID", "RenderDist", "PartID" }.Select(k => k + " " + PlayerPrefs.GetInt(k))));
        Console.WriteLine($"water shown: {Shown(water)}; grass drawn {grass.drawTreesAndFoliage}, distance {grass.detailObjectDistance}, " +
            $"density {grass.detailObjectDensity}, grass sun {On(quality.GRass_Sun)}; terrain pixel error {terrain.heightmapPixelError}, " +
            $"basemap distance {terrain.basemapDistance}, heightmap {terrain.drawHeightmap}; camera far clip {quality.camera.farClipPlane}; " +
            $"no particle effects {RCC_Settings.Instance.dontUseAnyParticleEffects}");
    }

    /// <summary>WORDS: 1 to 4 and off press the cargo buttons; NAME enters the zone of that name, -NAME leaves it.</summary>
    static void Cargo(string[] words)
    {
        // The trailer copies share viewID 5, and each gets its own cargo 1 to 4.
        GameObject[] trailers = Copies("Trailer", 5, o =>
        {
            gruz load = o.AddComponent<gruz>();
            GameObject[] cargo = Parts("cargo ", 4, 1);
            foreach (GameObject c in cargo)
            {
                c.AddComponent<Rigidbody>();
                c.AddComponent<ConfigurableJoint>().axis = new Vector3(0, 0, 1);
                // Each cargo starts hidden at (0, 3, 0) with joint axis (0, 0, 1), so a cargo the
                // script shows, moves or re-aims stands out in the printout.
                c.transform.position = new Vector3(0, 3, 0);
                c.SetActive(false);
            }
            (load.Cargo1, load.Cargo2, load.Cargo3, load.Cargo4) = (cargo[0], cargo[1], cargo[2], cargo[3]);
            load._Cargo_Panel = Obj(o.name + " load panel", false);
            // Trailers 2 to 4 count as attached from the start.
            load.IsTrailer2Attached = load.IsTrailer3Attached = load.IsTrailer4Attached = true;
            load._Pos = new Vector3(0, 1.2f, -3);
            load._Rot = new Vector3(0, 90, 0);
        });
        Engine.Frame(0);
        gruz owner = trailers[0].GetComponent<gruz>();
        foreach (string word in words)
        {
            // "off" names _Cargo_Off_button, and "3" names _Cargo3_button.
            string button = word == "off" ? "_Cargo_Off_button" : $"_Cargo{word}_button";
            // Only off and the single digits 1 to 4 press buttons, and only on the owner's copy.
            // Any other word, "5" or "-Dock" alike, is a zone. The other client's copy gets no
            // message from here, and no frame runs between words.
            if (word == "off" || word.Length == 1 && word[0] >= '1' && word[0] <= '4') trailers[0].SendMessage(button);
            else Zone(trailers[0], word);
            // The load panel printed is the owner's copy's.
            Console.WriteLine($"{word}: load panel {On(owner._Cargo_Panel)}");
            foreach (gruz load in trailers.Select(t => t.GetComponent<gruz>()))
            {
                GameObject[] cargo = { load.Cargo1, load.Cargo2, load.Cargo3, load.Cargo4 };
                Console.WriteLine($"  {load.gameObject.name}: shown " + string.Join(", ", cargo.Where(c => c.activeSelf).Select(c =>
                    $"{c.name} at {c.transform.localPosition} {c.transform.localRotation}, joint axis {c.GetComponent<ConfigurableJoint>().axis}").DefaultIfEmpty("none")));
            }
        }
    }

    static void Interstitial(string[] words)
    {
        // One frame runs the ad script's Start and Update; the job prints nothing of its own.
        Add<interappodeal>("Ads");
        Engine.Frame(0);
    }

    /// <summary>Each word is typed as a new name and sent with the OK or Buy button; a change reloads the scene.</summary>
    static void Nickname(string[] words)
    {
        // Build replaces menu on each scene load, so after a reload the loop works on the new
        // scene's menu.
        nicknames menu = null;
        void Build(int level)
        {
            menu = Add<nicknames>("Nickname menu");
            menu.PhotonEvent = Obj("PhotonEvent");
            menu.button = Obj("Change name button");
            menu.NicknameInputPanel = Obj("Name input panel", false);
            menu.NickName = Add<Text>("Name label");
            menu.inputField = Add<InputField>("Name field");
            menu.LobbyUi = Add<bl_LobbyUI>("Lobby");
            menu.buttonok = Obj("OK button", false);
            menu.buttonbuy = Obj("Buy button", false);
            menu.buynick = 1000;
            menu.nickbuy = Add<Text>("Price label");
            Engine.Frame(0);
            Console.WriteLine($"scene {level} loaded: name {menu.NickName.text}, coins {PlayerPrefs.GetInt("TotalCoins")}, " +
                $"OK button {On(menu.buttonok)}, Buy button {On(menu.buttonbuy)} \"{menu.nickbuy.text}\"");
        }
        // Build must be hooked before LoadScene(0): the load clears every object and raises
        // sceneLoaded, and Build then makes the first menu. If newnickname reloads the scene,
        // Build runs inside that call.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene(0);
        foreach (string word in words)
        {
            // The change-name button is pressed first, as a player would, before the name is
            // typed.
            menu.buttonname();
            menu.inputField.text = word;
            // OK or Buy is named from whichever button is active before newnickname runs.
            Console.WriteLine($"types {word} and presses {(menu.buttonok.activeSelf ? "OK" : "Buy")}");
            menu.newnickname();
            // The frame gives Update a turn before the printout.
            Engine.Frame(0);
            Console.WriteLine($"name {menu.NickName.text}, coins {PlayerPrefs.GetInt("TotalCoins")}, price label \"{menu.nickbuy.text}\", Photon name {PhotonNetwork.playerName}");
        }
        // Unhooks Build so later scene loads in this process build nothing.
        SceneManager.sceneLoaded -= Build;
    }

    /// <summary>One visit of the reward lobby; WORDS: how many videos are shown, and "closed" if the viewer closes each early.</summary>
    static void Rewards(string[] words)
    {
        revardlobby lobby = Add<revardlobby>("Reward lobby");
        Button[] tiers = Enumerable.Range(1, 5).Select(i => Add<Button>("tier " + i)).ToArray();
        // All five tier buttons start off, so only those the lobby switches on print as on.
        foreach (Button tier in tiers) tier.interactable = false;
        (lobby.buttons, lobby.buttons1, lobby.buttons2, lobby.buttons3, lobby.buttons4) = (tiers[0], tiers[1], tiers[2], tiers[3], tiers[4]);
        (lobby.Tier1Image, lobby.Tier2Image, lobby.Tier3Image, lobby.Tier4Image, lobby.Tier5Image) = (Add<Image>("1"), Add<Image>("2"), Add<Image>("3"), Add<Image>("4"), Add<Image>("5"));
        // The video panel starts on; the free-coins button and the restart panel start off.
        lobby.admob = Obj("Video panel");
        lobby.free = Add<Button>("Free coins button");
        lobby.free.interactable = false;
        lobby.RestartPanel = Obj("Restart panel", false);
        void Show(string step) => Console.WriteLine($"{step}: tier {lobby.id} pays {lobby.money}, buttons on: " +
            string.Join(" ", tiers.Where(t => t.interactable).Select(t => t.gameObject.name).DefaultIfEmpty("none")) + $", free {lobby.free.interactable}, video panel {On(lobby.admob)}, " +
            $"restart panel {On(lobby.RestartPanel)}, TotalCoins {PlayerPrefs.GetInt("TotalCoins")}, saved tier {PlayerPrefs.GetInt("revards1")}");
        // "closed" anywhere in WORDS makes every video close early. It is set before the lobby's
        // first frame.
        Appodeal.viewerClosesEarly = words.Contains("closed");
        Engine.Frame(0);
        Show("lobby opens");
        // The count comes from the first word only, so "3 closed" shows three videos while "closed
        // 3" throws FormatException. With no words, no video is shown.
        for (int video = 1; video <= Number(words); video++)
        {
            // A frame before each video lets the lobby's Update run, then pokaz is called as its
            // button would call it.
            Engine.Frame(0);
            lobby.pokaz();
            Show($"video {video} {(Appodeal.viewerClosesEarly ? "closed early" : "watched")}");
        }
    }
}
