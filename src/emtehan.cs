/*
 * Runs a timed 20-question arithmetic quiz: createsoal draws two operands by operation label and
 * difficulty and stores the correct result, the digit buttons append to the answer text, and the
 * submit button scores it and moves on. Scores are kept in tq, fq and nq, which result_azmoon
 * reads along with coun and min to show the results. The countdown runs in FixedUpdate, with min
 * and sec counting down from a minute count supplied by settime. Other scripts set type, op,
 * deficllti and min before calling createsoal, so those fields must be set first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class emtehan : MonoBehaviour {

    public Text timer;
    public Text txt_javab;
    /// <summary>
    /// Seconds in the current minute. It starts at 60, so the first minute lasts a full 60 seconds,
    /// while later minutes restart from 59.
    /// </summary>
    public float sec = 60f;
    /// <summary>
    /// Whole minutes left after the current one. An st.count of 5 gives 4, and the quiz ends once
    /// this drops below zero.
    /// </summary>
    public int min ;
    public GameObject st_canvas;
    public GameObject sel_op_canvas;
    public GameObject result_panel;
    public Button pak;
    public Button bazgasht;

    public Button CREATE;
    public Button b1;
    public Button b2;
    public Button b3;
    public Button b4;
    public Button b5;
    public Button b6;
    public Button b7;
    public Button b8;
    public Button b9;
    public Button b0;

    public int javabkarbar;
    public Text op;
    public Text j1;
    public Text j2;
    /// <summary>
    /// Operation label whose text picks the branch in createsoal. It is compared against fixed
    /// strings, so it must match one exactly or no new question is drawn.
    /// </summary>
    public Text type;
    public Text counter;
    public Text javabbb;
    public Text next_soal;
    private int s1;
    private int s2;
    private int javab;
    /// <summary>
    /// Number of the current question, from 1 to 20; reaching 21 marks the quiz as finished.
    /// </summary>
    public int coun;
    /// <summary>
    /// Difficulty from 1 to 3. Any other value leaves s1 and s2 from the previous question for
    /// addition and subtraction.
    /// </summary>
    public int deficllti;
    public settime st;
    public int tq = 0;//تعداد سوالات درست
    public int fq = 0;// تعداد سوالاتی که اشتباه زده شده است
    public int nq = 0;//تعداد سوالاتی که بی پاسخ مانده است. 

    private void Start()
    {

        // The starting minute count comes from settime. The menu buttons set min again right
        // before a quiz, so the value loaded from PlayerPrefs applies either way.
        min = st.count - 1;
        coun = 1;

        counter.text = coun.ToString() + "ﻝﺍﻮﺳ";
	createsoal();

        pak.onClick.AddListener(delegate ()
        {

            txt_javab.text = string.Empty;
        });

        // Resets the counters, timer and question number to a fresh quiz and draws a new question,
        // then swaps back to the operation selection canvas.
        bazgasht.onClick.AddListener(delegate ()
        {

            tq = 0;
            fq = 0;
            nq = 0;
            coun = 1;
            counter.text = "ﻝﺍﻮﺳ۱";
            sec = 60f;
            min = st.count - 1;
            createsoal();
            st_canvas.SetActive(false);
            sel_op_canvas.SetActive(true);
        });



        b0.onClick.AddListener(delegate ()
        {
            javabbb.text += "0";
        });


        b1.onClick.AddListener(delegate ()
        {
            javabbb.text += "1";
        });
        b2.onClick.AddListener(delegate ()
        {
            javabbb.text += "2";
        });
        b3.onClick.AddListener(delegate ()
        {
            javabbb.text += "3";
        });
        b4.onClick.AddListener(delegate ()
        {
            javabbb.text += "4";
        });
        b5.onClick.AddListener(delegate ()
        {
            javabbb.text += "5";
        });
        b6.onClick.AddListener(delegate ()
        {
            javabbb.text += "6";
        });
        b7.onClick.AddListener(delegate ()
        {
            javabbb.text += "7";
        });
        b8.onClick.AddListener(delegate ()
        {
            javabbb.text += "8";
        });
        b9.onClick.AddListener(delegate ()
        {
            javabbb.text += "9";
        });

       

        CREATE.onClick.AddListener(delegate ()
        {
           
            // Exactly one of the three counters is raised per submit: empty counts as unanswered,
            // an exact string match with the result counts as correct, and anything else counts as
            // wrong, so "07" for 7 is wrong.
            if (javabbb.text == string.Empty){

                nq++;

            }
            if (javabbb.text == javab.ToString()){

                tq++;
            }

            if (javabbb.text != string.Empty && javabbb.text != javab.ToString()){

                fq++;
            }

                    coun++;
                    // On question 20 the next button gets a different label to mark the last
                    // question. At 21 the result panel opens, which result_azmoon also detects by
                    // polling coun.
                    if (coun == 20){

                        next_soal.text = "ﻪﻣﺎﻧﺭﺎﮐ ﻩﺪﻫﺎﺸﻣ";
                    }

                    if (coun == 21)
                    {
                            result_panel.SetActive(true);
                            }
                        counter.text = coun.ToString() + "ﻝﺍﻮﺳ"; 
                        StartCoroutine(create_next_soal());

        });
}


    /// <summary>
    /// Waits 0.005 seconds, then draws the next question and clears txt_javab.
    /// </summary>
    IEnumerator create_next_soal() {
        yield return new WaitForSeconds(0.005f);
        createsoal();
        txt_javab.text = string.Empty;


    }

    /// <summary>
    /// Sets s1, s2 and javab for the label in type. Addition uses the same range for both operands.
    /// Subtraction draws s1 from a higher range than s2 so the result is never negative; for
    /// example, level 2 gives 20..39 minus 10..19. Integer Random.Range excludes its upper bound.
    /// </summary>
    public void createsoal() {


        //سوالات جمع وتفریق
        if (type.text == "ﻊﻤﺟ") {

            if (deficllti == 1) {

                s1 = Random.Range(0, 10);
                s2 = Random.Range(0, 10);

            }
            if (deficllti == 2) {

                s1 = Random.Range(20, 50);
                s2 = Random.Range(20, 50);

            }
            if (deficllti == 3){

                s1 = Random.Range(50, 100);
                s2 = Random.Range(50, 100);

            }
            
            j1.text = s1.ToString();
            j2.text = s2.ToString();
            
            javab = s1 + s2;
        }
       
        //تفریق
        if (type.text == "ﻖﯾﺮﻔﺗ"){

            if (deficllti == 1) {

                s1 = Random.Range(10, 20);
                s2 = Random.Range(0, 10);
            }
            if (deficllti == 2){

                s1 = Random.Range(20, 40);
                s2 = Random.Range(10, 20);
            }
            if (deficllti == 3){

                s1 = Random.Range(50, 100);
                s2 = Random.Range(20, 50);
            }

            j1.text = s1.ToString();
            j2.text = s2.ToString();
            
            javab = s1 - s2;
        }
        // Multiplication ignores deficllti and draws both factors from 0 to 8, so products stay
        // between 0 and 64.
        if (type.text == "ﺏﺮﺿ"){

            s1 = Random.Range(0, 9);
            s2 = Random.Range(0, 9);

                j1.text = s1.ToString();
           
            j2.text = s2.ToString();
            
            javab = s1 * s2;


        }
         // Mixed mode picks one of the three operations at random (n is 0, 1 or 2). Unlike the
         // single-operation branches, it also sets the op sign.
         if (type.text == "ﺩﺭﺍﻮﻣ ﯼ ﻪﻤﻫ")
        {
            int n = UnityEngine.Random.Range(0, 3);
            //جمع
            if (n == 0) {

                op.text = "+";
                if (deficllti == 1){

                    s1 = UnityEngine.Random.Range(0, 10);
                    s2 = UnityEngine.Random.Range(0, 10);
                }
                if (deficllti == 2){

                    s1 = UnityEngine.Random.Range(20, 50);
                    s2 = UnityEngine.Random.Range(20, 50);
                }
                if (deficllti == 3){

                    s1 = UnityEngine.Random.Range(50, 100);
                    s2 = UnityEngine.Random.Range(50, 100);
                }

                j1.text = s1.ToString();
                j2.text = s2.ToString();

                javab = s1 + s2;

            }
            //تفریق
            if (n == 1) {

                op.text = "-";
                if (deficllti == 1){

                    s1 = UnityEngine.Random.Range(10, 20);
                    s2 = UnityEngine.Random.Range(0, 10);
                }
                if (deficllti == 2){

                    s1 = UnityEngine.Random.Range(20, 40);
                    s2 = UnityEngine.Random.Range(10, 20);
                }
                if (deficllti == 3){

                    s1 = UnityEngine.Random.Range(50, 100);
                    s2 = UnityEngine.Random.Range(20, 50);
                }


                j1.text = s1.ToString();
                j2.text = s2.ToString();

                javab = s1 - s2;


            }
            //ضرب
            if (n == 2) {

                op.text = "×";
                s1 = UnityEngine.Random.Range(0, 9);
                s2 = UnityEngine.Random.Range(0, 9);

                j1.text = s1.ToString();
                
                j2.text = s2.ToString();
                
                javab = s1 * s2;

            }

        }
     
    }
  
    void FixedUpdate()
    {
        tmr();
    }

    /// <summary>
    /// Called from FixedUpdate, where Time.deltaTime is the fixed step, so sec drops by real
    /// seconds. When sec goes below zero it restarts at 59 and min falls by one. With min 4 the
    /// quiz runs 60 + 4×59 = 296 seconds before min reaches -1.
    /// </summary>
    private void tmr() {

        sec -= 1f * Time.deltaTime;

        if (sec < 0f)
        {
            sec = 59f;
            min--;
        }
        // Seconds are rounded for display only, so 59.6 shows as 60.
        int ss = Mathf.RoundToInt(sec);

        timer.text = min.ToString() + " : " + ss.ToString();
        // Once min is negative, the result panel is shown and the display is pinned at 00:00 on
        // every tick, since the timer keeps running.
        if (min < 0)
        {

            result_panel.SetActive(true);
            timer.text = "00:00";
        }
    }
}
