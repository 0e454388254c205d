/*
 * Exercises the practice canvas for addition, subtraction and multiplication: creating an
 * exercise, hearing it read, typing an answer and checking it. Answer recomputes the result from
 * the shown operands and sign through Play.Solve. Type clicks one digit button per decimal digit.
 * Lock timings are tested by advancing Host's clock around the 7 s the reading takes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PracticeTests
{
    /// <summary>
    /// The feedback texts expected in riyazi/tof after a right check and a wrong one, compared as
    /// they stand.
    /// </summary>
    const string Right = "ﯽﺘﻔﮔ ﺖﺳﺭﺩ.ﻡﺰﯾﺰﻋ ﻦﯾﺮﻓﺁ";
    const string Wrong = "ﻦﮐ ﻥﺎﺤﺘﻣﺍ ﻩﺭﺎﺑﻭﺩ.ﻡﺰﯾﺰﻋ ﯼﺩﺮﮐ ﻩﺎﺒﺘﺷﺍ";

    /// <summary>
    /// A sign of + adds, - subtracts and any other sign multiplies.
    /// </summary>
    static int Answer() => Solve(Text("riyazi/j1"), Text("riyazi/t"), Text("riyazi/j2"));

    [Theory]
    [InlineData("jam", "jam")]
    [InlineData("tafrigh", "taf")]
    [InlineData("zarb", "zar")]
    public void Practice_reads_the_exercise_and_tells_a_right_answer_from_a_wrong_one(string op, string voice)
    {
        Start();
        // A fresh start shows the tutorial panel, which bashe closes before create.
        Click("menu_canvas/play", "select_menu/tamrin", "select_taype_operator/" + op, "riyazi/amoozeh_panel/bashe", "riyazi/CREATE");
        Host.Wait(7.1);
        // The reading is each operand prefixed with au, then the operator's own voice, then
        // mosavi.
        var read = new[] { "au" + Text("riyazi/j1"), voice, "au" + Text("riyazi/j2"), "mosavi" };
        Assert.Equal(read, Read("riyazi"));
        Type("riyazi", Answer());
        Click("riyazi/test");
        // A right check sets tof, plays sahih last and clears txteror.
        Assert.Equal((Right, "♪ riyazi/sahih", ""), (Text("riyazi/tof"), Host.Lines.Last(), Text("riyazi/txteror")));
        Type("riyazi", Answer() + 1);
        Click("riyazi/test");
        Assert.Equal((Wrong, "♪ riyazi/ghalat"), (Text("riyazi/tof"), Host.Lines.Last()));
    }

    [Fact]
    public void Practice_locks_7_s_ignores_an_empty_check_and_show_answer_locks_check_until_the_next_exercise()
    {
        Start();
        Click("menu_canvas/play", "select_menu/tamrin", "select_taype_operator/jam", "riyazi/CREATE");
        Host.Wait(6.9);
        Assert.True(Locked("riyazi/CREATE") && Locked("riyazi/test"));
        Host.Wait(0.2);
        Assert.False(Locked("riyazi/CREATE") || Locked("riyazi/test"));
        var lines = Host.Lines.Count;
        Click("riyazi/test");
        // An empty check shows no feedback and plays nothing.
        Assert.Equal(("", lines), (Text("riyazi/tof"), Host.Lines.Count));
        Click("riyazi/javab_dorost");
        Assert.Equal(Answer().ToString(), Text("riyazi/txteror"));
        // After show answer, check stays locked past the reading. pak clears the shown answer, and
        // only a new exercise releases check.
        Host.Wait(8);
        Assert.True(Locked("riyazi/test"));
        Click("riyazi/pak");
        Assert.Equal("", Text("riyazi/txteror"));
        Click("riyazi/CREATE");
        Host.Wait(7.1);
        Assert.False(Locked("riyazi/test"));
    }

    [Fact]
    public void Practice_back_returns_to_the_operator_menu_and_stops_the_reading()
    {
        Start();
        Click("menu_canvas/play", "select_menu/tamrin", "select_taype_operator/tafrigh", "riyazi/CREATE", "riyazi/bazgasht");
        Assert.True(Shown("select_taype_operator/jam"));
        Assert.False(Shown("riyazi"));
        var lines = Host.Lines.Count;
        // No new line in 8 s shows that back stopped the reading.
        Host.Wait(8);
        Assert.Equal(lines, Host.Lines.Count);
        Click("select_taype_operator/bazgasht");
        Assert.True(Shown("select_menu/tamrin"));
    }
}
