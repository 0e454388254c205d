/*
 * Drives the number lesson and the addition and subtraction lessons through Play's helpers. Each
 * test starts the game fresh and clicks from the main menu down to a lesson canvas. Apples are
 * counted by checking which numbered apple objects Find can see. Voices come from the host's log
 * through Read, and button locks are timed by advancing Host's clock. Voice-off runs switch
 * btn_sfx in options first, which leaves Read empty and shortens the lock.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LessonTests
{
    /// <summary>
    /// Needs Start first and ends on the learn_number canvas.
    /// </summary>
    static void OpenNumberLesson() => Click("menu_canvas/play", "select_menu/amoozesh", "select_type_amoozesh/adad");

    /// <summary>
    /// Ones are counted over n slots and tens always over 9. Each slot is an object named by the
    /// prefix plus its index, and it counts only while Find can see it.
    /// </summary>
    static (int ones, int tens) Apples(string ones, string tens, int n) => (Count(ones, n), Count(tens, 9));

    /// <summary>
    /// The number lesson has 9 slots for ones.
    /// </summary>
    static (int ones, int tens) NumberApples() => Apples("learn_number/appleyeki", "learn_number/appledahtaei", 9);

    [Fact]
    public void Number_lesson_draws_47_as_tens_and_ones_reads_it_in_order_and_locks_compute_13_s_then_reads_0_as_0_tens()
    {
        Start();
        OpenNumberLesson();
        // Digits are typed high digit first, so 4 then 7 enters 47.
        Click("learn_number/btns4", "learn_number/btns7", "learn_number/btnmohasebe");
        // 47 comes out as 7 ones and 4 tens.
        Assert.Equal((7, 4), NumberApples());
        // The lock lasts 13 s: still on at 12.9 s, and off once 0.1 s more has passed.
        Host.Wait(12.9);
        Assert.True(Locked("learn_number/btnmohasebe"));
        Host.Wait(0.1);
        Assert.False(Locked("learn_number/btnmohasebe"));
        // Read keeps every voice played since the scene loaded, in play order, so this is the
        // whole sequence for 47.
        Assert.Equal(new[] { "dahgan2", "va_dah_yek0", "ad7", "va_dah_yek3", "ad4", "va_dah_yek1", "va_dah_yek0", "ad7", "va_dah_yek2" }, Read("learn_number"));
        // The entry is empty after compute, so the next digit starts a new number.
        Assert.Equal("", Text("learn_number/txt"));
        Click("learn_number/btns0", "learn_number/btnmohasebe");
        Host.Wait(10);
        // Zero draws no apples at all.
        Assert.Equal((0, 0), NumberApples());
        // Skip(9) drops the nine voices of 47, leaving only those read for 0.
        Assert.Equal(new[] { "ad0", "va_dah_yek3", "ad0", "va_dah_yek1", "va_dah_yek0", "ad0", "va_dah_yek2" }, Read("learn_number").Skip(9));
    }

    [Fact]
    public void Number_lesson_without_voice_draws_a_teen_as_one_ten_and_locks_compute_2_s_in_silence()
    {
        Start();
        // btn_sfx switches voice off before the lesson opens, and exit closes options.
        Click("menu_canvas/options", "options/btn_sfx", "options/exit");
        OpenNumberLesson();
        Click("learn_number/btns1", "learn_number/btns4", "learn_number/btnmohasebe");
        // 14 is drawn as 4 ones and 1 ten.
        Assert.Equal((4, 1), NumberApples());
        // In silence the lock is 2 s instead of 13.
        Host.Wait(1.9);
        Assert.True(Locked("learn_number/btnmohasebe"));
        Host.Wait(0.1);
        Assert.False(Locked("learn_number/btnmohasebe"));
        Assert.Empty(Read("learn_number"));
    }

    [Fact]
    public void Number_lesson_warns_from_100_ignores_an_empty_compute_and_back_clears_the_apples()
    {
        Start();
        OpenNumberLesson();
        // 100 brings the warning, clears the entry and draws nothing.
        Click("learn_number/btns1", "learn_number/btns0", "learn_number/btns0", "learn_number/btnmohasebe");
        Assert.True(Shown("learn_number/warning_panel"));
        Assert.Equal("", Text("learn_number/txt"));
        Assert.Equal((0, 0), NumberApples());
        Click("learn_number/warning_panel/bashe");
        // An unchanged log length shows that an empty compute plays nothing; it also leaves the
        // button unlocked.
        var lines = Host.Lines.Count;
        Click("learn_number/btnmohasebe");
        Assert.Equal(lines, Host.Lines.Count);
        Assert.False(Locked("learn_number/btnmohasebe"));
        // 40000 warns the same way.
        Click("learn_number/btns4", "learn_number/btns0", "learn_number/btns0", "learn_number/btns0", "learn_number/btns0", "learn_number/btnmohasebe");
        Assert.Equal((true, ""), (Shown("learn_number/warning_panel"), Text("learn_number/txt")));
        Click("learn_number/warning_panel/bashe");
        Click("learn_number/btns5", "learn_number/btnmohasebe");
        Assert.Equal((5, 0), NumberApples());
        // Leaving and reopening the lesson removes the apples of 5 and leaves compute unlocked.
        Click("learn_number/bazgasht");
        Assert.True(Shown("select_type_amoozesh/adad"));
        Click("select_type_amoozesh/adad");
        Assert.Equal((0, 0), NumberApples());
        Assert.False(Locked("learn_number/btnmohasebe"));
    }

    [Fact]
    public void Addition_lesson_reads_the_exercise_aloud_and_locks_create_while_it_reads()
    {
        Start();
        Click("menu_canvas/play", "select_menu/amoozesh", "select_type_amoozesh/jam", "select_jamo_taf/tak_raghami", "amoozesh_jam/btncreate");
        // Just after create, only the first operand has been read. Read yields the name after the
        // canvas, here yekan joined to the shown number.
        Assert.Equal("yekan" + Text("amoozesh_jam/s11"), Read("amoozesh_jam").Single());
        // By 6.9 s the answer has been read last, and create stays locked until 7 s.
        Host.Wait(6.9);
        Assert.True(Locked("amoozesh_jam/btncreate"));
        Assert.Equal("yekan" + Text("amoozesh_jam/javabb"), Read("amoozesh_jam").Last());
        Host.Wait(0.1);
        Assert.False(Locked("amoozesh_jam/btncreate"));
        Click("amoozesh_jam/bazgasht");
        Assert.True(Shown("select_type_amoozesh/jam"));
    }

    [Theory]
    [InlineData("jam", "tak_raghami")]
    [InlineData("jam", "do_raghami")]
    [InlineData("tafrigh", "tak_raghami")]
    [InlineData("tafrigh", "do_raghami")]
    public void Addition_and_subtraction_lessons_show_operands_and_answer_that_agree_with_their_apples(string operation, string digits)
    {
        Start();
        Click("menu_canvas/options", "options/btn_sfx", "options/exit");
        // Both operations land on the amoozesh_jam canvas.
        Click("menu_canvas/play", "select_menu/amoozesh", "select_type_amoozesh/" + operation, "select_jamo_taf/" + digits);
        // Fifty creates sample the random exercises, with voice off for the whole loop.
        for (var i = 0; i < 50; i++)
        {
            Click("amoozesh_jam/btncreate");
            var (a, b, c) = (int.Parse(Text("amoozesh_jam/s11")), int.Parse(Text("amoozesh_jam/s22")), int.Parse(Text("amoozesh_jam/javabb")));
            Assert.Equal(operation == "jam" ? a + b : a - b, c);
            // Answers never go below zero. One-digit lessons keep both operands under 10, and
            // two-digit lessons keep both at 10 or more.
            Assert.True(c >= 0 && (digits == "tak_raghami" ? a < 10 && b < 10 : a >= 10 && b >= 10));
            // Each row has 10 slots, and Drawn gives the expected split: 15 gives (5, 1), 20 gives
            // (10, 1), 21 gives (1, 2) and 10 gives (10, 0).
            Assert.Equal(Drawn(a), Apples("amoozesh_jam/yekanapeles1", "amoozesh_jam/dahganapeles1", 10));
            Assert.Equal(Drawn(b), Apples("amoozesh_jam/yekanapeles2", "amoozesh_jam/dahganapeles2", 10));
            Assert.Equal(Drawn(c), Apples("amoozesh_jam/yekanapelejavab", "amoozesh_jam/dahganapelejavab", 10));
        }
    }

    /// <summary>Above 20 tens and ones; from 11 to 20 one ten and the rest as ones; up to 10 ones only.</summary>
    static (int, int) Drawn(int v) => v > 20 ? (v % 10, v / 10) : v > 10 ? (v - 10, 1) : (v, 0);
}
