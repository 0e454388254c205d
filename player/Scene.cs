/*
 * Builds the whole object tree that the game scripts expect and links it together before the first
 * frame. Build makes each canvas a root, fills it with named children through Make, adds the
 * canvas script, and lets Wire fill that script's public fields by matching child names. It then
 * sets by hand the fields that point at other canvases or scripts. A script that another one
 * references is created first, so emtehan exists before emtehan_menu and result_azmoon are handed
 * it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds, in code, the one scene the scripts were written for, as Unity's loader would: the
/// objects, the scripts on them, their public fields and the methods hooked in the inspector.
/// Objects are named after the field that holds them, and arrays as name + index.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Only game and menu_canvas start active. Host.Frame runs Awake and Start only on scripts
        // whose object is active in the hierarchy, so each hidden canvas's script starts on the
        // first frame after it is shown.
        var game = Root("game", true);
        var menu = Root("menu_canvas", true);
        var opt = Root("options");
        var ext = Root("exit");
        var sel = Root("select_menu");
        var sta = Root("select_type_amoozesh");
        var sjt = Root("select_jamo_taf");
        var ajc = Root("amoozesh_jam");
        var lnc = Root("learn_number");
        var sto = Root("select_taype_operator");
        var riy = Root("riyazi");
        var emm = Root("emtehan_menu");
        var sdp = Root("set_deficllty_panel_emt");
        var emt = Root("emtehan");
        var res = Root("result_azmoon");

        Make<AudioSource>(game, "melodymusic hi bye");
        // Make<Button> returns the created objects, so each of the two sound toggles also gets an
        // Image that Screen can print.
        foreach (var b in Make<Button>(opt, "btn_melody btn_sfx")) b.AddComponent<Image>();
        Make<Button>(opt, "about exit");
        Make<Slider>(opt, "melody_musi sfxslder");
        var abu = Child(opt, "abu_panel");
        Make<Button>(abu, "exitabu");
        // The panel is hidden only after its button exists. Wire can still reach it, because Named
        // walks transform children without checking whether they are active.
        abu.SetActive(false);
        var o = game.AddComponent<options>();
        // Wire searches the children of both game and options level by level. The AudioSources
        // melodymusic, hi and bye come from game, and the buttons and sliders come from opt.
        Wire(o, game, opt);
        // Named never matches the places themselves, so a field that points at the options root
        // must be set here.
        o.ths = opt;
        o.btn_melody.onClick.AddListener(o.mel);
        o.btn_sfx.onClick.AddListener(o.sf);
        o.about.onClick.AddListener(o.abu);
        o.exit.onClick.AddListener(o.exi);
        // These lambdas drop the slider's new value and call the parameterless handlers.
        o.melody_musi.onValueChanged.AddListener(v => o.mus_slidervalue());
        o.sfxslder.onValueChanged.AddListener(v => o.sfx_slidervalue());
        game.AddComponent<AdadPlugin>();

        Make<Button>(menu, "play options exit");
        var m = menu.AddComponent<menu_canvas>();
        Wire(m, menu);
        m.select_oprator_canvas = sel;
        m.exit_canvas = ext;
        m.options_canvas = opt;
        m.this_canvas = menu;

        Make<Button>(ext, "cancel yes no");
        var x = ext.AddComponent<exit>();
        Wire(x, ext);
        x.exit_canvas = ext;

        Make<Button>(sel, "amoozesh tamrin emtehan bazgasht");
        var s = sel.AddComponent<select_menu>();
        Wire(s, sel);
        s.menu_canvas = menu;
        s.this_canvas = sel;
        s.amoozesh_canvas = sta;
        s.tamrin_canvas = sto;
        s.emtehan_canvas = emm;

        Make<Button>(ajc, "btncreate bazgasht");
        Make<Text>(ajc, "s11 s22 javabb typeop txt_type_op txt_type_tod");
        // An entry such as yekanapeles1*10 expands to yekanapeles10 through yekanapeles19. Wire
        // reads these names back as elements 0 to 9 of the array field yekanapeles1. All apples
        // start hidden.
        foreach (var apple in Make(ajc, "yekanapeles1*10 dahganapeles1*9 yekanapeles2*10 dahganapeles2*9 yekanapelejavab*10 dahganapelejavab*9"))
            apple.SetActive(false);
        Make<AudioSource>(ajc, "yekan*21 dahgan*8 jam_taf_mosani_va*4");
        // amoozesh_jam is built before select_type_amoozesh and select_jamo_taf so it can be
        // handed to their aj fields.
        var aj = ajc.AddComponent<amoozesh_jam>();
        Wire(aj, ajc);
        aj.this_canvas = ajc;
        aj.amoozsh_can = sta;

        Make<Button>(sta, "adad jam tafrigh bazgasht");
        var st = sta.AddComponent<select_type_amoozesh>();
        Wire(st, sta);
        st.adad_canvas = lnc;
        st.jamotaf_canvas = sjt;
        st.this_canvas = sta;
        st.select_menu = sel;
        st.aj = aj;

        Make<Button>(sjt, "tak_raghami do_raghami bazgaht");
        var sj = sjt.AddComponent<select_jamo_taf>();
        Wire(sj, sjt);
        sj.aj = aj;
        sj.this_can = sjt;
        sj.jam_can = ajc;
        sj.type_amoozesh_can = sta;

        var keys = Make<Button>(lnc, "btns*10");
        // Each key btnsI gets its own Text child txtbtnsI showing the digit I. Make<Text> returns
        // a one-element array here, so [0] is that child.
        for (var i = 0; i < keys.Length; i++) Make<Text>(keys[i], "txtbtns" + i)[0].GetComponent<Text>().text = i.ToString();
        Make<Button>(lnc, "btnmohasebe pakkon bazgasht");
        Make<Text>(lnc, "txt");
        Make(lnc, "appleyeki*9 appledahtaei*9");
        Make<AudioSource>(lnc, "ad*20 dahgan*8 va_dah_yek*4");
        // Tutorial builds amoozeh_panel inside learn_number and returns the script it put on the
        // toggle t1.
        var sa = Tutorial<start_amoozesh_adad>(lnc, "bashe_amoozesh_panel");
        sa.t1.onValueChanged.AddListener(v => sa.isonchanged());
        var warning = Child(lnc, "warning_panel");
        Make<Button>(warning, "bashe");
        warning.SetActive(false);
        var ln = lnc.AddComponent<learn_number>();
        Wire(ln, lnc);
        ln.this_pannel = lnc;
        ln.select_taype_amozesh = sta;

        // b*10 expands to the digit keys b0 through b9.
        Make<Button>(riy, "CREATE test javab_dorost pak bazgasht b*10");
        Make<Text>(riy, "j1 j2 txteror type t tof");
        Make<AudioSource>(riy, "au*20 jam taf zar mosavi sahih ghalat");
        var rt = Tutorial<start_amoozesh_tamrin>(riy, "bashe");
        rt.t1.onValueChanged.AddListener(v => rt.isonchanged());
        var rz = riy.AddComponent<riyazi>();
        Wire(rz, riy);
        rz.st_canvas = riy;
        rz.sel_op_canvas = sto;

        Make<Button>(sto, "jam tafrigh zarb bazgasht");
        var so = sto.AddComponent<select_taype_operator>();
        Wire(so, sto);
        so.st_canvas = riy;
        so.sel_can = sto;
        so.menu_can = sel;
        so.riz = rz;

        Make<Button>(emm, "jam tafrigh zarb hame set_time bazgasht");
        var ae = Tutorial<amoozesh_emtehan>(emm, "bashe");
        ae.t1.onValueChanged.AddListener(v => ae.isonchanged());
        var timePanel = Child(emm, "set_time_panel");
        Make<Text>(timePanel, "txt");
        Make<Button>(timePanel, "up down bazgasht");
        timePanel.SetActive(false);
        // settime sits on a hidden panel, so it does not start until set_time shows the panel.
        // emtehan, emtehan_menu and result_azmoon all share this one instance through their st
        // fields.
        var time = timePanel.AddComponent<settime>();
        Wire(time, timePanel);

        // The next_soal Text is a child of the CREATE button. Wire still finds it one level deeper
        // below emtehan, because Named searches breadth-first.
        Make<Text>(Make<Button>(emt, "CREATE")[0], "next_soal");
        Make<Button>(emt, "pak bazgasht b*10");
        Make<Text>(emt, "timer op j1 j2 type counter javabbb");
        var ex = emt.AddComponent<emtehan>();
        Wire(ex, emt);
        // This must follow Wire, which has just filled javabbb. Both fields then refer to the same
        // Text.
        ex.txt_javab = ex.javabbb;
        ex.st_canvas = emt;
        ex.sel_op_canvas = emm;
        ex.result_panel = res;
        ex.st = time;

        // emtehan_menu is added after the exam script and settime, so em.emt and em.st can point
        // at them.
        var em = emm.AddComponent<emtehan_menu>();
        Wire(em, emm);
        em.select_canvas = sel;
        em.this_cnvas = emm;
        em.select_ams = sdp;
        em.emtehan_can = emt;
        em.emt = ex;
        em.st = time;

        Make<Button>(sdp, "easy medum hard bazgasht");
        var sd = sdp.AddComponent<set_deficllty_panel_emt>();
        Wire(sd, sdp);
        sd.etmh = ex;
        sd.this_canvas = sdp;
        sd.emtehan_canvas = emt;
        sd.emtehan_menu = emm;

        Make<Text>(res, "txttq txtfq txtnq txt_nomre");
        Make<Button>(res, "bazgasht");
        // result_azmoon receives the same exam script and settime that emtehan_menu holds.
        var ra = res.AddComponent<result_azmoon>();
        Wire(ra, res);
        ra.this_canvas = res;
        ra.emt_canvas = emt;
        ra.menu_emt_can = emm;
        ra.emmt = ex;
        ra.st = time;
    }

    /// <summary>The tutorial panel amoozeh_panel: its OK button, and the toggle t1 carrying the script that saves it.</summary>
    static T Tutorial<T>(GameObject canvas, string ok) where T : MonoBehaviour, new()
    {
        // Every tutorial panel has the same name, amoozeh_panel, but each lies under a different
        // canvas. Named finds the right one because it searches only below the places it is given.
        var panel = Child(canvas, "amoozeh_panel");
        Make<Button>(panel, ok);
        var script = Make<Toggle>(panel, "t1")[0].AddComponent<T>();
        // The script sits on the toggle but is wired from the panel. Its OK button and t1 are both
        // found one level below the panel.
        Wire(script, panel);
        return script;
    }

    static GameObject Root(string name, bool active = false)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var g = new GameObject(name);
        // A child is active by default, so panels that must start hidden are switched off
        // explicitly after creation.
        g.transform.SetParent(parent.transform);
        return g;
    }

    /// <summary>Plain children, one for each name; "ad*20" stands for ad0 to ad19.</summary>
    static GameObject[] Make(GameObject parent, string names) => names.Split(' ')
        .SelectMany(n => n.Contains('*') ? Enumerable.Range(0, int.Parse(n.Split('*')[1])).Select(i => n.Split('*')[0] + i) : new[] { n })
        .Select(n => Child(parent, n)).ToArray();

    static GameObject[] Make<T>(GameObject parent, string names) where T : Component, new()
    {
        var made = Make(parent, names);
        // Each created object gets one component of type T.
        foreach (var g in made) g.AddComponent<T>();
        return made;
    }

    /// <summary>
    /// Sets each public field of a script whose object is named after it, the nearest first, below
    /// the given places; an array takes name0, name1, ... A Sprite field gets a blank placeholder
    /// of its name. Fields that point elsewhere are set by the caller.
    /// </summary>
    static void Wire(MonoBehaviour script, params GameObject[] places)
    {
        foreach (var f in script.GetType().GetFields())
        {
            // For an array field, the element type decides both the Sprite case and which
            // component to take.
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // The Sprite check comes before the component filter, because Sprite is not a
            // Component and would otherwise be skipped.
            if (type == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            // Fields of any other type, such as numbers and strings, keep the values the script
            // gave them.
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) continue;
            // part returns either the object itself or its first component of the field's type.
            // That is null when the object has no such component.
            Func<GameObject, object> part = g => type == typeof(GameObject) ? g : g.GetComponent(type);
            if (!f.FieldType.IsArray)
            {
                var g = Named(places, f.Name);
                // If no object has the field's name, the field stays as it was, so the caller may
                // set it afterwards.
                if (g != null) f.SetValue(script, part(g));
                continue;
            }
            // Indices are tried from 0 upward and stop at the first gap. With name0, name1 and
            // name3 present, the array has two elements, and it is empty when name0 is missing.
            var found = Enumerable.Range(0, 100).Select(i => Named(places, f.Name + i)).TakeWhile(g => g != null).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            for (var i = 0; i < found.Length; i++) array.SetValue(part(found[i]), i);
            f.SetValue(script, array);
        }
    }

    static GameObject Named(GameObject[] places, string name)
    {
        // Each pass replaces level with all children of the previous level, so the nearest match
        // wins and ties go to the earlier place. The search returns null once a level has no
        // children.
        for (var level = places.ToList(); level.Count > 0;)
        {
            level = level.SelectMany(g => g.transform.Cast<Transform>().Select(t => t.gameObject)).ToList();
            var hit = level.FirstOrDefault(g => g.name == name);
            if (hit != null) return hit;
        }
        return null;
    }
}
