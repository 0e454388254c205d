/*
 * Sets what amoozesh_jam shows. The adad button swaps this canvas for adad_canvas, while jam and
 * tafrigh write the operation label and the "+" or "-" sign into amoozesh_jam before opening
 * jamotaf_canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_type_amoozesh : MonoBehaviour {

    public Button adad;
    public Button jam;
    public Button tafrigh;
    public Button bazgasht;

    public GameObject adad_canvas;
    public GameObject jamotaf_canvas;
    public GameObject this_canvas;
    public GameObject select_menu;
    public amoozesh_jam aj;

    void Start()
    {
        adad.onClick.AddListener(delegate ()
        {

            this_canvas.SetActive(false);
            adad_canvas.SetActive(true);

        });
        jam.onClick.AddListener(delegate ()
        {

            aj.txt_type_op.text = "ﻊﻤﺟ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ";
            aj.typeop.text = "+";
            // This canvas is left active here, so jamotaf_canvas opens on top of it.
            jamotaf_canvas.SetActive(true);


        });

        tafrigh.onClick.AddListener(delegate ()
        {

            aj.txt_type_op.text = "ﻖﯾﺮﻔﺗ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ";
            aj.typeop.text = "-";
            jamotaf_canvas.SetActive(true);
        });

        bazgasht.onClick.AddListener(delegate ()
        {
            this_canvas.SetActive(false);
            this.select_menu.SetActive(true);
        });


    }

    void Update()
    {

    }
}
