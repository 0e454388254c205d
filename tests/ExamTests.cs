/*
 * xUnit tests that drive the exam screens through the same clicks a player makes, using helpers
 * from Play, and then check texts, visibility, saved settings and exam script fields. Each test
 * begins with Start. A later Start with fresh: false reloads the scene while keeping saved
 * settings. Host.Wait advances time as whole frames of 0.02 seconds, so countdowns are checked
 * after a set number of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ExamTests
{
    /// <summary>
    /// Fixed on-screen strings, compared as they are with what the exam texts show.
    /// </summary>
    const string Results = "ﻪﻣﺎﻧﺭﺎﮐ ﻩﺪﻫﺎﺸﻣ";
    const string Next = "ﯼﺪﻌﺑ ﻝﺍﻮﺳ";
    const string First = "ﻝﺍﻮﺳ۱";

    /// <summary>
    /// The expected answer is computed from the two operands and the operator symbol currently
    /// shown.
    /// </summary>
    static int Answer() => Solve(Text("emtehan/j1"), Text("emtehan/op"), Text("emtehan/j2"));

    [Fact]
    public void Exam_length_goes_from_2_to_12_and_is_saved_on_back_for_the_next_start()
    {
        Start();
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/set_time");
        Assert.Contains(" 5 ", Text("emtehan_menu/set_time_panel/txt"));
        // Ten presses from 5 would give 15, but the shown length stops at 12. Twelve presses down
        // from 12 then stop at 2.
        Click(Enumerable.Repeat("emtehan_menu/set_time_panel/up", 10).ToArray());
        Assert.Contains(" 12 ", Text("emtehan_menu/set_time_panel/txt"));
        Click(Enumerable.Repeat("emtehan_menu/set_time_panel/down", 12).ToArray());
        Assert.Contains(" 2 ", Text("emtehan_menu/set_time_panel/txt"));
        // The saved value is still the default 5, because changing the length does not store it.
        Assert.Equal(5, PlayerPrefs.GetInt("emtehan_time"));
        // One press up from 2 gives 3, and going back stores it. The reload with fresh: false
        // therefore shows 3.
        Click("emtehan_menu/set_time_panel/up", "emtehan_menu/set_time_panel/bazgasht");
        Assert.False(Shown("emtehan_menu/set_time_panel"));
        Start(fresh: false);
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/set_time");
        Assert.Contains(" 3 ", Text("emtehan_menu/set_time_panel/txt"));
    }

    [Fact]
    public void Exam_operations_open_the_difficulty_panel_but_multiplication_opens_the_exam()
    {
        foreach (var op in new[] { "jam", "tafrigh", "hame" })
        {
            Start();
            Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/" + op);
            Assert.True(Shown("set_deficllty_panel_emt/easy") && !Shown("emtehan/CREATE"));
        }
        Start();
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/zarb");
        Assert.True(Shown("emtehan/CREATE") && !Shown("set_deficllty_panel_emt/easy"));
        Assert.Equal("×", Text("emtehan/op"));
        Assert.InRange(int.Parse(Text("emtehan/j1")), 0, 8);
    }

    [Theory]
    [InlineData("jam", "easy", 0, 9, 0, 9)]
    [InlineData("jam", "medum", 20, 49, 20, 49)]
    [InlineData("jam", "hard", 50, 99, 50, 99)]
    [InlineData("tafrigh", "easy", 10, 19, 0, 9)]
    [InlineData("tafrigh", "medum", 20, 39, 10, 19)]
    [InlineData("tafrigh", "hard", 50, 99, 20, 49)]
    public void Exam_difficulty_keeps_every_question_in_its_range(string op, string level, int low1, int high1, int low2, int high2)
    {
        Start();
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/" + op, "set_deficllty_panel_emt/" + level);
        for (var q = 0; q < 20; q++)
        {
            Assert.InRange(int.Parse(Text("emtehan/j1")), low1, high1);
            Assert.InRange(int.Parse(Text("emtehan/j2")), low2, high2);
            Click("emtehan/CREATE");
        }
    }

    [Fact]
    public void Exam_of_twenty_questions_tallies_right_wrong_and_empty_answers()
    {
        Start();
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/hame", "set_deficllty_panel_emt/hard");
        Type("emtehan", 7);
        Click("emtehan/pak");
        Assert.Equal("", Text("emtehan/javabbb"));
        for (var q = 1; q <= 20; q++)
        {
            Assert.Equal(q == 20 ? Results : "", Text("emtehan/CREATE/next_soal"));
            // q % 3 == 1 types the correct answer, q % 3 == 2 types one too many, and q % 3 == 0
            // leaves it empty. Over questions 1 to 20 that gives 7 right, 7 wrong and 6 empty.
            if (q % 3 != 0) Type("emtehan", Answer() + q % 3 - 1);
            Click("emtehan/CREATE");
            Assert.Equal("", Text("emtehan/javabbb"));
        }
        Assert.StartsWith("7 ", Text("result_azmoon/txttq"));
        Assert.StartsWith("7 ", Text("result_azmoon/txtfq"));
        Assert.StartsWith("6 ", Text("result_azmoon/txtnq"));
        Assert.StartsWith("7:", Text("result_azmoon/txt_nomre"));
    }

    [Fact]
    public void Exam_counts_down_then_shows_the_results_and_back_resets_the_exam()
    {
        Start();
        // Three presses down from 5 set a length of 2 minutes. Multiplication opens the exam
        // directly, with no difficulty panel.
        Click("menu_canvas/play", "select_menu/emtehan", "emtehan_menu/set_time", "emtehan_menu/set_time_panel/down", "emtehan_menu/set_time_panel/down",
            "emtehan_menu/set_time_panel/down", "emtehan_menu/set_time_panel/bazgasht", "emtehan_menu/zarb");
        Type("emtehan", Answer());
        Click("emtehan/CREATE");
        Type("emtehan", Answer() + 1);
        Click("emtehan/CREATE");
        // 30 seconds is 1500 frames, leaving 1 minute 30. Another 88 seconds reaches 118 seconds
        // without results. Then 1.1 seconds, or 55 frames, passes 120 and shows them.
        Host.Wait(30);
        Assert.Equal("1 : 30", Text("emtehan/timer"));
        Host.Wait(88);
        Assert.False(Shown("result_azmoon"));
        Host.Wait(1.1);
        Assert.Equal("00:00", Text("emtehan/timer"));
        Assert.Equal(new[] { "1 ", "1 ", "0 ", "1:" }, new[] { "txttq", "txtfq", "txtnq", "txt_nomre" }.Select(t => Text("result_azmoon/" + t).Substring(0, 2)));
        var exam = Get<emtehan>("emtehan");
        Click("result_azmoon/bazgasht");
        Assert.True(Shown("emtehan_menu/zarb") && !Shown("emtehan") && !Shown("result_azmoon"));
        // After going back, the exam script's tallies are zeroed, its counters are reset, and the
        // question labels return to their first texts.
        Assert.Equal((0, 0, 0, 1, 1, 60f), (exam.tq, exam.fq, exam.nq, exam.coun, exam.min, exam.sec));
        Assert.Equal((First, Next), (exam.counter.text, exam.next_soal.text));
    }
}
