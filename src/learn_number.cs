/*
 * Teaches number names. Digits typed on a keypad build a number below 100, which is drawn as tens
 * and units objects and, when the stored "vcmusic" value is "on", read aloud through chains of
 * timed coroutines. Start wires the keypad, clear, back and compute buttons, and shows the intro
 * panel unless "start_amoozesh_adad" is stored as "on". The compute handler sets n, d1 and d2,
 * which the coroutines read later, and disables itself for the length of the narration. Update
 * applies the stored sound-effect volume to all clips each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class learn_number : MonoBehaviour {
	public GameObject[] appleyeki;
	public GameObject[] appledahtaei;
	public Text[] txtbtns;
	public Button[] btns;
	public Button btnmohasebe,pakkon,bazgasht;
	/// <summary>
	/// ad is indexed by numbers 0–19 and by single digits. dahgan is indexed by the tens digit
	/// minus 2, so dahgan[0] is 20. va_dah_yek holds four clips played between the number clips.
	/// </summary>
	public AudioSource[] ad,dahgan,va_dah_yek;
	public Text txt;
	public int n,d1,d2;

	public GameObject amoozeh_panel;
	public GameObject warning_panel;
	public GameObject this_pannel;
	public GameObject select_taype_amozesh;
	public Button bashe,bashe_amoozesh_panel;


	/// <summary>
	/// Hides every tens and units object; runs at start and on going back.
	/// </summary>
	void deleteapple() {
		for(int i=0;i<appleyeki.Length;i++) {
			appleyeki[i].SetActive(false);
		}
		for(int i=0;i<appledahtaei.Length;i++) {
			appledahtaei[i].SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () {
		bashe_amoozesh_panel.onClick.AddListener(() => { 
			amoozeh_panel.SetActive(false);
		});
		// The intro panel is hidden only when the stored value is "on"; a missing key or "off"
		// shows it.
		if(PlayerPrefs.HasKey("start_amoozesh_adad")) {
			if(PlayerPrefs.GetString("start_amoozesh_adad")=="on") {amoozeh_panel.SetActive(false);}
			if(PlayerPrefs.GetString("start_amoozesh_adad")=="off") {amoozeh_panel.SetActive(true);}
		} else {amoozeh_panel.SetActive(true);}
		deleteapple();
		bazgasht.onClick.AddListener(() => { 
			this_pannel.SetActive(false);
			select_taype_amozesh.SetActive(true);
			btnmohasebe.GetComponent<Button>().enabled = true;
			txt.text = string.Empty;
			deleteapple();
		});

		pakkon.onClick.AddListener(() => { 
			txt.text = string.Empty;
		});

		// Each keypad button appends its own label's text, so the digits come from txtbtns, not
		// from the button index.
		btns[0].onClick.AddListener(() => { 
			txt.text += txtbtns[0].text;
		});

		btns[1].onClick.AddListener(() => { 
			txt.text += txtbtns[1].text;
		});

		btns[2].onClick.AddListener(() => { 
			txt.text += txtbtns[2].text;
		});

		btns[3].onClick.AddListener(() => { 
			txt.text += txtbtns[3].text;
		});

		btns[4].onClick.AddListener(() => { 
			txt.text += txtbtns[4].text;
		});

		btns[5].onClick.AddListener(() => { 
			txt.text += txtbtns[5].text;
		});

		btns[6].onClick.AddListener(() => { 
			txt.text += txtbtns[6].text;
		});

		btns[7].onClick.AddListener(() => { 
			txt.text += txtbtns[7].text;
		});

		btns[8].onClick.AddListener(() => { 
			txt.text += txtbtns[8].text;
		});

		btns[9].onClick.AddListener(() => { 
			txt.text += txtbtns[9].text;
		});

		bashe.onClick.AddListener(() => { 
			warning_panel.SetActive(false);
		});

		btnmohasebe.onClick.AddListener(() => { 
			int adad; if(!int.TryParse(txt.text, out adad)) {return;}
			// Compute with nothing typed does nothing. Numbers of 100 or more only clear the input
			// and show the warning; nothing is drawn or played.
			if(adad >= 100) {
				warning_panel.SetActive(true);
				txt.text = string.Empty;
				return;
			} 
			n = short.Parse(txt.text);

			// Example, 47: d1 is 4 and d2 is 7, dahgan[2] plays, and seven units and four tens
			// objects show.
			if(n >= 20) {
				d1 = (n/10);
				d2 = (n%10);

				if(PlayerPrefs.GetString("vcmusic")=="on") {dahgan[d1-2].Play();}

				for(int i=0;i<d2;i++) {
					appleyeki[i].SetActive(true);
				}

				for(int i=d2;i<appleyeki.Length;i++) {
					appleyeki[i].SetActive(false);
				}

				for(int i=0;i<d1;i++) {
					appledahtaei[i].SetActive(true);
				}

				for(int i=d1;i<appledahtaei.Length;i++) {
					appledahtaei[i].SetActive(false);
				}
			}

			// 10–19 is one clip, ad[n], with one tens object and n−10 units; 20 itself takes the
			// branch above.
			if(n < 20 && n >= 10) {
				if(PlayerPrefs.GetString("vcmusic")=="on") {ad[n].Play();}
				for(int i=0;i<n-10;i++) {
					appleyeki[i].SetActive(true);
				}

				for(int i=n-10;i<appleyeki.Length;i++) {
					appleyeki[i].SetActive(false);
				}
				appledahtaei[0].SetActive(true);
				for(int i=1;i<appledahtaei.Length;i++) {
					appledahtaei[i].SetActive(false);
				}
			}

			if(n < 10 ) {
				if(PlayerPrefs.GetString("vcmusic")=="on") {ad[n].Play();}
				for(int i=0;i<appledahtaei.Length;i++) {
					appledahtaei[i].SetActive(false);
				}
				for(int i=0;i<n ;i++) {
					appleyeki[i].SetActive(true);
				}
				for(int i=n;i<appleyeki.Length ;i++) {
					appleyeki[i].SetActive(false);
				}
			}
				
			// Both chains start together: s1 for every number and stagh9 for multiples of ten. For
			// 0, 10, 20 and so on, s2 ends its chain and stagh9 carries on.
			if(PlayerPrefs.GetString("vcmusic")=="on") {StartCoroutine(s1());}
			if((n % 10) == 0 && PlayerPrefs.GetString("vcmusic")=="on") {StartCoroutine(stagh9());}
			btnmohasebe.GetComponent<Button>().enabled = false;
			// With sound off the button returns after 2 s; with sound on it returns after 13 s,
			// when s7 ends.
			if(PlayerPrefs.GetString("vcmusic")=="off") {StartCoroutine(btnf_2());}
			if(PlayerPrefs.GetString("vcmusic")=="on") {StartCoroutine(btnf_13());}
		});
	}

	IEnumerator btnf_2() {
		yield return new WaitForSeconds(2f);
		btnmohasebe.GetComponent<Button>().enabled = true;
	}
	
	IEnumerator btnf_13() {
		yield return new WaitForSeconds(13f);
		btnmohasebe.GetComponent<Button>().enabled = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(PlayerPrefs.HasKey("slider_sfx_value")) {
			for(int i=0;i<ad.Length;i++) {
				ad[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
			for(int i=0;i<dahgan.Length;i++) {
				dahgan[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
			for(int i=0;i<va_dah_yek.Length;i++) {
				va_dah_yek[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
		} else {
			for(int i=0;i<ad.Length;i++) {
				ad[i].volume = 1.0f;
			}
			for(int i=0;i<dahgan.Length;i++) {
				dahgan[i].volume = 1.0f;
			}
			for(int i=0;i<va_dah_yek.Length;i++) {
				va_dah_yek[i].volume = 1.0f;
			}
		}
	}
	/// <summary>
	/// For a multiple of ten such as 30, timed from the click: clip 3 at 1 s, ad[3] at 3 s, clip 1
	/// at 4 s, clip 0 at 6 s, ad[0] at 9 s, then clip 2 at 10 s, which also clears the text and
	/// re-enables compute before btnf_13 does.
	/// </summary>
	IEnumerator stagh9() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[3].Play();
		StartCoroutine(stagh10());
	}

	IEnumerator stagh10() {
		yield return new WaitForSeconds(2f);
		// d1 is only set for n of 20 and up, so the tens are taken from n: ad[1] for 10, ad[0] for 0.
		ad[n/10].Play();
		StartCoroutine(stagh11());
	}

	IEnumerator stagh11() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[1].Play();
		StartCoroutine(stagh12_1());
	}

	IEnumerator stagh12_1() {
		yield return new WaitForSeconds(2f);
		va_dah_yek[0].Play();
		StartCoroutine(stagh12());
	}
	
	IEnumerator stagh12() {
		yield return new WaitForSeconds(3f);
		ad[0].Play();
		StartCoroutine(stagh13());
	}
	
	IEnumerator stagh13() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[2].Play();
		txt.text = string.Empty;
		btnmohasebe.GetComponent<Button>().enabled = true;
	}

	/// <summary>
	/// Chain for other numbers, for example 34: clip 0 at 1 s, ad[4] at 3 s, clip 3 at 4 s, ad[3]
	/// at 6 s, clip 1 at 7 s, clip 0 at 10 s, ad[4] at 12 s, and clip 2 with the text cleared at 13
	/// s. Below 20 the first two steps are silent.
	/// </summary>
	IEnumerator s1() {
		yield return new WaitForSeconds(1f);
		if(n > 20 && (n%10) != 0){va_dah_yek[0].Play();}
		StartCoroutine(s2());
	}
	
	IEnumerator s2() {
		yield return new WaitForSeconds(2f);
		if((n%10) != 0) {if(n > 20){ad[d2].Play();} StartCoroutine(s0());}
	}
	
	IEnumerator s0() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[3].Play();
		StartCoroutine(s3());
	}
	
	/// <summary>
	/// Plays the tens digit: d1 above 20, 1 for 10–19, and 0 below ten.
	/// </summary>
	IEnumerator s3() {
		yield return new WaitForSeconds(2f);
		if((n%10) != 0) {
			if(n > 20) { ad[d1].Play();}
			if(n < 20 && n >= 10) { ad[1].Play();}
			if(n < 10) { ad[0].Play();}
			StartCoroutine(s4());
		}
	}
	
	IEnumerator s4() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[1].Play();
		StartCoroutine(s5());
	}
	
	IEnumerator s5() {
		yield return new WaitForSeconds(3f);
		if((n%10) != 0) { va_dah_yek[0].Play();}
		StartCoroutine(s6());
	}
	
	/// <summary>
	/// Plays the units digit, using the same three ranges.
	/// </summary>
	IEnumerator s6() {
		yield return new WaitForSeconds(2f);
		if(n > 20) { ad[d2].Play();}
		if(n < 20 && n >= 10) { ad[(n-10)].Play();}
		if(n < 10) { ad[n].Play();}
		StartCoroutine(s7());
	}

	IEnumerator s7() {
		yield return new WaitForSeconds(1f);
		va_dah_yek[2].Play();
		txt.text = string.Empty;
	}
}
