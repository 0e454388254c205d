/*
 * Checks the main menu, the options and exit dialogs, the section menus, the ad plugin and the
 * saved settings. Saved settings are tested by a start with fresh true, which clears PlayerPrefs,
 * and then a start with fresh false, which loads the scene on what the first run saved. Sound
 * state is read from AudioSource components under the game object and from the ♪ lines Host logs
 * as clips play. Dialogs and panels count as closed once Find no longer sees them.
 */
using System.Linq;
using ir.adad.client;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void Start_shows_the_menu_plays_music_saves_voice_on_and_shows_the_banner()
    {
        Start();
        Assert.True(Shown("menu_canvas/play"));
        Assert.False(Shown("select_menu"));
        Assert.True(Get<AudioSource>("game/melodymusic").isPlaying);
        // A fresh start writes vcmusic as on before any toggle.
        Assert.Equal("on", PlayerPrefs.GetString("vcmusic"));
        // The banner is shown and loaded during the first frame after the load.
        Assert.Contains("Adad: banner ad shown at center top", Host.Lines);
        Assert.Contains("Banner ad loaded", Host.Lines);
    }

    [Fact]
    public void Ads_banner_hides_and_shows_and_an_interstitial_is_prepared_then_shown()
    {
        Start();
        var ads = Get<AdadPlugin>("game");
        // bannerShown on the plugin singleton follows each disable and enable.
        ads.DisableBannerAds();
        Assert.False(AdadUnityPlugin.getInstance().bannerShown);
        ads.EnableBannerAds();
        Assert.True(AdadUnityPlugin.getInstance().bannerShown);
        // Each ad call appends its own line, so Last names the latest call.
        ads.PrepareInterstitial();
        Assert.Equal("Interstitial ad loaded", Host.Lines.Last());
        ads.ShowInterstitial();
        Assert.Equal("Adad: interstitial ad shown", Host.Lines.Last());
    }

    [Fact]
    public void Options_and_exit_open_over_the_menu_cancel_and_no_close_and_yes_quits()
    {
        Start();
        Click("menu_canvas/options");
        // Options open over the menu without hiding it.
        Assert.True(Shown("options/btn_melody") && Shown("menu_canvas"));
        Click("options/exit");
        Assert.False(Shown("options/btn_melody"));
        // Cancel and no each close the exit dialog without quitting; only yes sets Host.Quit.
        foreach (var close in new[] { "exit/cancel", "exit/no" })
        {
            Click("menu_canvas/exit");
            Assert.True(Shown("exit/yes") && Shown("menu_canvas"));
            Click(close);
            Assert.False(Shown("exit/yes"));
        }
        Assert.False(Host.Quit);
        Click("menu_canvas/exit", "exit/yes");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void Options_switch_music_and_voice_and_keep_them_and_the_volumes_for_the_next_start()
    {
        Start();
        Click("menu_canvas/options", "options/btn_melody", "options/btn_sfx");
        Assert.Equal("melodyoff", Get<Image>("options/btn_melody").sprite.name);
        Assert.False(Get<AudioSource>("game/melodymusic").isPlaying);
        // Turning voice off plays game/bye as the last sound.
        Assert.Equal("♪ game/bye", Host.Lines.Last());
        Assert.Equal(("off", "off"), (PlayerPrefs.GetString("melodymusic"), PlayerPrefs.GetString("vcmusic")));
        // Slider changes take effect on the next frame, and the voice volume follows the effects
        // slider.
        Host.Set("options/melody_musi", 0.3f);
        Host.Set("options/sfxslder", 0.6f);
        Host.Frame();
        Assert.Equal(0.6f, Get<AudioSource>("game/hi").volume);

        // With fresh false the saved prefs are kept, so music stays off and the sliders and voice
        // sprite come back as they were left.
        Start(fresh: false);
        Assert.False(Get<AudioSource>("game/melodymusic").isPlaying);
        Click("menu_canvas/options");
        Assert.Equal("vcoff", Get<Image>("options/btn_sfx").sprite.name);
        Assert.Equal((0.3f, 0.6f), (Get<Slider>("options/melody_musi").value, Get<Slider>("options/sfxslder").value));
        Click("options/btn_melody", "options/btn_sfx");
        Assert.True(Get<AudioSource>("game/melodymusic").isPlaying);
        // Turning voice back on plays game/hi.
        Assert.Equal("♪ game/hi", Host.Lines.Last());
        Assert.Equal(("on", "on"), (PlayerPrefs.GetString("melodymusic"), PlayerPrefs.GetString("vcmusic")));
        Click("options/about");
        Assert.True(Shown("options/abu_panel"));
        Click("options/abu_panel/exitabu");
        Assert.False(Shown("options/abu_panel"));
    }

    [Fact]
    public void Selection_menu_opens_each_section_and_back_returns_to_the_menu()
    {
        // Each section gets its own fresh start, so every pass begins on the main canvas.
        foreach (var (button, section) in new[] { ("amoozesh", "select_type_amoozesh"), ("tamrin", "select_taype_operator"), ("emtehan", "emtehan_menu") })
        {
            Start();
            Click("menu_canvas/play", "select_menu/" + button);
            Assert.True(Shown(section));
            // Opening a section hides both the selection menu and the main menu.
            Assert.False(Shown("select_menu") || Shown("menu_canvas"));
        }
        Start();
        Click("menu_canvas/play");
        Assert.False(Shown("menu_canvas"));
        Click("select_menu/bazgasht");
        Assert.True(Shown("menu_canvas/play"));
    }

    [Theory]
    [InlineData("select_menu/amoozesh select_type_amoozesh/adad", "learn_number", "start_amoozesh_adad")]
    [InlineData("select_menu/tamrin select_taype_operator/jam", "riyazi", "start_tamrin")]
    [InlineData("select_menu/emtehan", "emtehan_menu", "start_emtehan")]
    public void Tutorial_toggle_is_saved_and_hides_its_panel_at_the_next_start(string open, string canvas, string key)
    {
        // The inline path is split on spaces and prefixed with the play button, so
        // "select_menu/emtehan" gives two clicks.
        var clicks = ("menu_canvas/play " + open).Split(' ');
        Start();
        Click(clicks);
        Assert.True(Shown(canvas + "/amoozeh_panel"));
        // t1 saves the key as on, and after a start on the saved prefs the canvas opens without
        // its tutorial panel.
        Click(canvas + "/amoozeh_panel/t1");
        Assert.Equal("on", PlayerPrefs.GetString(key));
        Start(fresh: false);
        Click(clicks);
        Assert.True(Shown(canvas));
        Assert.False(Shown(canvas + "/amoozeh_panel"));
    }

    [Fact]
    public void Effects_volume_set_in_options_reaches_every_voice_of_lessons_and_practice()
    {
        Start();
        Click("menu_canvas/options");
        Host.Set("options/sfxslder", 0.4f);
        // The slider is set before the lesson and practice canvases are first opened.
        Click("options/exit", "menu_canvas/play", "select_menu/amoozesh", "select_type_amoozesh/adad");
        var ln = Get<learn_number>("learn_number");
        // Each component is taken while its canvas is shown, since Get goes through Find.
        Click("learn_number/bazgasht", "select_type_amoozesh/jam", "select_jamo_taf/tak_raghami");
        var aj = Get<amoozesh_jam>("amoozesh_jam");
        Click("amoozesh_jam/bazgasht", "select_type_amoozesh/bazgasht", "select_menu/tamrin", "select_taype_operator/jam");
        var rz = Get<riyazi>("riyazi");
        var voices = new[] { ln.ad, ln.dahgan, ln.va_dah_yek, aj.yekan, aj.dahgan, aj.jam_taf_mosani_va, rz.au,
            new[] { rz.jam, rz.taf, rz.zar, rz.mosavi, rz.sahih, rz.ghalat } }.SelectMany(v => v).ToList();
        // 91 voices in all, so adding a voice to any list or dropping one changes this count.
        Assert.Equal(32 + 33 + 26, voices.Count);
        Assert.All(voices, v => Assert.Equal(0.4f, v.volume));
    }
}
