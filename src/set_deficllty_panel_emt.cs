/*
 * Sets the quiz difficulty: easy, medum and hard store 1, 2 or 3 in emtehan's deficllti. Each then
 * hides the menu and this panel, shows the quiz canvas and draws the first question.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_deficllty_panel_emt : MonoBehaviour {
    public Button easy;
    public Button medum;
    public Button hard;
    public Button bazgasht;
    public emtehan etmh;
    public GameObject this_canvas;
    public GameObject emtehan_canvas;
    public GameObject emtehan_menu;
    void Start()
    {
        easy.onClick.AddListener(delegate ()
        {
            // deficllti must be set before createsoal is called, since createsoal reads it to
            // choose the operand ranges.
            etmh.deficllti = 1;
            this.emtehan_menu.SetActive(false);
            this_canvas.SetActive(false);
            emtehan_canvas.SetActive(true);
            etmh.createsoal();

        });
        medum.onClick.AddListener(delegate ()
        {
            etmh.deficllti = 2;
            this.emtehan_menu.SetActive(false);
            this_canvas.SetActive(false);
            emtehan_canvas.SetActive(true);
            etmh.createsoal();

        });
        hard.onClick.AddListener(delegate ()
        {
            etmh.deficllti = 3;
            this.emtehan_menu.SetActive(false);
            this_canvas.SetActive(false);
            emtehan_canvas.SetActive(true);
            etmh.createsoal();

        });

        // Back closes only this panel and leaves the quiz menu active.
        bazgasht.onClick.AddListener(delegate ()
        {
            this_canvas.SetActive(false);

        });
    }

    void Update()
    {
    }
}
