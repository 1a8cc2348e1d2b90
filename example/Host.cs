// The host example, the program's start: it does the engine's part for the game's scripts. It
// registers the scenes it can build with the engine stand-in, then reads commands, one a line, and
// runs one frame after each (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Host
{
    /// <summary>
    /// Register must run before the loop so that a "load" command can find its scene builder. Input
    /// ends when ReadLine returns null, and each line is run as one command.
    /// </summary>
    public static void Main()
    {
        Register();
        Console.WriteLine("Commands: load NAME, click OBJECT METHOD [N], enter TAG, hit TAG, wait SECONDS, show");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Register()
    {
        // The keys are the names Application.LoadLevel is given. Engine.Frame looks the name up
        // after a load, and an unregistered name loads an empty scene. The indexer overwrites, so
        // calling Register again, as each test's setup does, replaces the same three entries.
        Engine.scenes["CarSelection"] = CarSelection;
        Engine.scenes["Scene1"] = Scene1;
        Engine.scenes["Cutscene"] = Cutscene;
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words. A blank line returns at once and runs no frame.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // Every command but wait runs exactly one frame afterwards. That frame is what applies a
        // queued load and runs the scripts' reaction to a click or event.
        int frames = 1;
        try
        {
            switch (word[0])
            {
                // This only records the name. The old scene is destroyed and the new one built at
                // the end of the frame run below.
                case "load": Application.LoadLevel(word[1]); break;
                // The optional N is parsed as an int. Without it the value is null, which
                // SendMessage turns into a call with no arguments. The message goes to every
                // MonoBehaviour on the named object.
                case "click": Named(word[1]).SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : null); break;
                // The car gets the Collider of the first active object with the given tag. For
                // example, "enter ring_tag" passes ring1 until ring1 is gone, then ring2.
                case "enter": Tagged("car_tag").SendMessage("OnTriggerEnter", Tagged(word[1]).GetComponent<Collider>()); break;
                // The Collision carries only the object that was hit, found by its tag.
                case "hit": Tagged("car_tag").SendMessage("OnCollisionEnter", new Collision { gameObject = Tagged(word[1]) }); break;
                // Seconds are turned into whole frames of Engine.step. For example, "wait 0.46"
                // gives 0.46 / 0.02 = 23 frames and "wait 1" gives 50. The invariant culture lets
                // "0.46" parse under any locale. A wait of 0 or less runs no frame.
                case "wait": frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Engine.step); break;
                case "show": Show(); break;
                default: Console.WriteLine("Unknown command: " + word[0]); break;
            }
            // Skipped when the command threw, so a failed command advances no time.
            for (int i = 0; i < frames; i++) Engine.Frame();
        }
        catch (Exception e)
        {
            // Engine.Call invokes scripts through reflection, which wraps their exceptions. Taking
            // the inner one prints the script's own message. A missing word, as in a bare "load",
            // reports the index error.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// Find sees only active objects, so an inactive or missing one becomes a readable error rather
    /// than a null dereference later.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new Exception("no active object named " + name);
    static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag) ?? throw new Exception("no active object tagged " + tag);

    /// <summary>
    /// Prints the scene, the shared counters, then one line for each active object with its
    /// components that have something to show.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale +
            ", ring_count " + GameConstant.ring_count + ", speed_bool " + GameConstant.speed_bool);
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            // Components with no case give null and are dropped. A Transform is listed only when
            // its y rotation is not 0, so objects that never turned do not print it.
            var shown = o.components.Select(c => c switch
            {
                Text t => "text \"" + t.text + "\"",
                Button b => "interactable " + b.interactable,
                Image i => "fill " + i.fillAmount + ", colour " + i.color,
                Renderer r => "material " + r.material.name,
                Animator a => "controller " + a.runtimeAnimatorController?.name,
                RCC_CarControllerV3 r => "speed " + r.speed,
                Transform t when t.eulerAngles.y != 0 => "rotation " + t.eulerAngles,
                _ => null
            }).Where(s => s != null);
            // The tag is omitted when Untagged. TrimEnd strips the trailing ": " when no component
            // had anything to show, leaving just the name.
            Console.WriteLine(("  " + o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]") + ": " + string.Join(", ", shown)).TrimEnd(' ', ':'));
        }
    }

    // A scene object, as the scene file would hold it.
    static GameObject Make(string name, bool active = true, string tag = "Untagged", GameObject parent = null)
    {
        // The GameObject constructor adds the object to Engine.objects, so making it puts it in
        // the scene. Creation order decides which object Find and FindGameObjectWithTag return
        // first.
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        // A null parent leaves the object at the top. Under a parent, the object counts as active
        // only while every ancestor is active.
        o.transform.parent = parent?.transform;
        return o;
    }

    /// <summary>
    /// Names get the index appended, as color_btn0 to color_btn3, and the objects start inactive
    /// unless asked otherwise.
    /// </summary>
    static GameObject[] MakeAll(string name, int count, bool active = false) =>
        Enumerable.Range(0, count).Select(i => Make(name + i, active)).ToArray();

    static T With<T>(string name, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Make(name, active, tag).AddComponent<T>();

    /// <summary>
    /// These are named objects only. Material and RuntimeAnimatorController are not GameObjects, so
    /// they never enter the scene.
    /// </summary>
    static T[] Placeholders<T>(params string[] names) where T : UnityEngine.Object, new() =>
        names.Select(n => new T { name = n }).ToArray();

    // A private [SerializeField] field, set as the inspector sets it.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// The car menu: four cars under cars_obj, and per-car colour buttons, pickers and panels
    /// indexed alike.
    /// </summary>
    static void CarSelection()
    {
        var menu = With<CarSelectionScriot1>("CarSelection");
        menu.cars_obj = Make("cars_obj");
        var paints = Placeholders<Material>("red", "blue", "green", "yellow");
        // Only car0 starts active, so car0 is the one shown when the menu opens.
        menu.cars = Enumerable.Range(0, 4).Select(i => Make("car" + i, i == 0, parent: menu.cars_obj)).ToArray();
        foreach (var car in menu.cars)
        {
            // Every car starts with paints[0] and holds all four paints, so a swatch index picks
            // one of them.
            car.AddComponent<Renderer>().material = paints[0];
            car.AddComponent<ColorPickerScript>().color_mat = paints;
            car.AddComponent<carmove>();
        }
        menu.color_btn = MakeAll("color_btn", 4);
        // Only the first colour button is shown, matching car0.
        menu.color_btn[0].SetActive(true);
        menu.clr_pkr = MakeAll("clr_pkr", 4);
        menu.color_panel = MakeAll("color_panel", 4);
        menu.car_panel = Make("car_panel");
        // The buy button's object is named Unlock, which is the name the tests look for.
        menu.buyBTN = With<Button>("Unlock").gameObject;
        menu.buyDialuge = Make("buyDialuge");
        menu.PlayButton = Make("PlayButton");
        menu.cash_panel = Make("cash_panel");
        menu.scoretext = With<Text>("scoretext");
        // lock_txt sits under buyDialuge, so it is found only while the dialogue is active.
        menu.lock_txt = Make("lock_txt", parent: menu.buyDialuge).AddComponent<Text>();
        menu.loading = Make("loading", false);
        // Prices are strings indexed by car. For example, car1 shows "300".
        menu.costofcars = new[] { "0", "300", "600", "900" };
        // These three buttons are not stored on the menu. They exist so that they can be found and
        // checked by name.
        With<Button>("left");
        With<Button>("right");
        With<Button>("back");
    }

    /// <summary>
    /// The car is tagged car_tag, so it receives the host's enter and hit commands.
    /// </summary>
    static void Scene1()
    {
        var car = Make("car", tag: "car_tag");
        // flame starts inactive under the car.
        Make("flame", false, parent: car);
        car.AddComponent<RCC_CarControllerV3>();
        var colliderScript = car.AddComponent<ColliderScript>();
        colliderScript.rccNOS = car;
        colliderScript.nitro_bar = With<Image>("nitro_bar");
        colliderScript.nitro_img = Make("nitro_img", false);
        With<AudioSource>("coin1");
        With<AudioSource>("coin2");
        With<AudioSource>("fireworks");
        With<ParticleSystem>("cmplt_prt", tag: "cmplt_prt");
        var ui = With<UiManager>("UIScript");
        ui.rewardtxt = With<Text>("rewardtxt");
        ui.levelfailed_panel = Make("levelfailed_panel", false);
        ui.levelcomplete_panel = Make("levelcomplete_panel", false);
        // ring1 to ring3 share ring_tag, and the first active one is the one the enter command
        // hands over.
        for (int i = 1; i <= 3; i++) With<Collider>("ring" + i, tag: "ring_tag");
        With<Collider>("nitro", tag: "nitro_tag");
        With<Collider>("obstacle", tag: "failed_tag");
        With<Collider>("finish", tag: "stage_tag");
        With<RewardedVideoHelper>("RewardedVideoHelper");
        // Its private fields are set as the inspector would set them, with a 3 s time-out and
        // detaching children. smoke is the child that detaching should keep.
        var effect = With<TimedObjectDestructor>("explosion");
        Set(effect, "m_DetachChildren", true);
        Set(effect, "m_TimeOut", 3f);
        Make("smoke", parent: effect.gameObject);
    }

    static void Cutscene()
    {
        var cutscene = With<cutscenescript>("cutscene");
        var controllers = Placeholders<RuntimeAnimatorController>("siting", "boy1", "boy2", "laughing", "thumup", "victory");
        cutscene.siting_anim_girl = controllers[0];
        cutscene.boy1_anim = controllers[1];
        cutscene.boy2_anim = controllers[2];
        cutscene.laughing = controllers[3];
        cutscene.thumup = controllers[4];
        cutscene.victory = controllers[5];
        cutscene.scene1 = Make("scene1");
        cutscene.scene2 = Make("scene2", false);
        // The girl's object is named girl but tagged g_tag. Each boy's name equals his tag. All
        // three have an Animator and sit under scene1, so they hide with it.
        foreach (var tag in new[] { "g_tag", "boy1", "boy2" }) Make(tag == "g_tag" ? "girl" : tag, tag: tag, parent: cutscene.scene1).AddComponent<Animator>();
        cutscene.text_box = Make("text_box", false);
        cutscene.fade_img = With<Image>("fade_img").gameObject;
        // The fade image starts fully transparent, with alpha 0.
        cutscene.fade_img.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // Nine lines, text0 to text8, all inactive at first.
        cutscene.text = MakeAll("text", 9);
        cutscene.loading = Make("loading", false);
    }
}
