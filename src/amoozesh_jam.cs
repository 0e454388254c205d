/*
 * Builds an addition or subtraction exercise for the operation named in a label. It shows each
 * operand and the result as tens and units objects and, when sound is on, reads the sum aloud
 * through a chain of timed coroutines. The create-button handler picks operands by difficulty,
 * computes javab, fills the three texts and switches objects on and off. When the stored "vcmusic"
 * value is "on", it disables itself and starts the narration. The narration reads s1, s2, javab
 * and the digit fields the handler left behind. Update matches every clip's volume to the stored
 * sound-effect value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


public class amoozesh_jam : MonoBehaviour {

	public Button btncreate,bazgasht;
	public Text s11, s22,javabb;
	/// <summary>
	/// Shared between the handler and the narration coroutines. Each tens and units pair is written
	/// only when its number is above 20, which is also the only case where the narration reads it.
	/// </summary>
	private int d1,d2,d11,d12,d111,d112, s1, s2,javab;
	public GameObject[] yekanapeles1, dahganapeles1, yekanapeles2, dahganapeles2, yekanapelejavab, dahganapelejavab;
	/// <summary>
	/// yekan is indexed by values 0 to 20, and dahgan by the tens digit minus 2, so dahgan[0] is
	/// twenty. In jam_taf_mosani_va, clip 0 follows the first operand for addition, clip 1 follows
	/// it for subtraction, clip 2 comes before the answer, and clip 3 joins tens and units.
	/// </summary>
	public AudioSource[] yekan, dahgan, jam_taf_mosani_va;
	public Text typeop,txt_type_op,txt_type_tod;
	/// <summary>
	/// 1 or 2 selects the operand ranges; any other value leaves s1 and s2 at their last values (0
	/// at first).
	/// </summary>
	public int defculti;
	public GameObject this_canvas, amoozsh_can;
	
	// Use this for initialization
	void Start () 
	{
		// Going back re-enables the create button and ends any lockout that a running narration
		// set.
		bazgasht.onClick.AddListener(() => { 
			btncreate.GetComponent<Button>().enabled = true;
			this_canvas.SetActive(false);
			amoozsh_can.SetActive(true);
		});

		btncreate.onClick.AddListener(() => { 

			if(txt_type_op.text == "ﻖﯾﺮﻔﺗ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ") {
				// Random.Range with ints excludes its upper bound. Level 1 gives s1 5–8 and s2
				// 0–4, so javab is 1–8. Level 2 gives s1 25–49 and s2 10–24, so javab is 1–39.
				if(defculti == 1) {
					s1 = UnityEngine.Random.Range(5,9);
					s2 = UnityEngine.Random.Range(0,5);
				}
				if(defculti == 2) {
					s1 = UnityEngine.Random.Range(25,50);
					s2 = UnityEngine.Random.Range(10,25);
				}
				javab = s1 - s2;
				s11.text = s1.ToString();
				s22.text = s2.ToString();
				javabb.text = javab.ToString();
			}	

			if(txt_type_op.text == "ﻊﻤﺟ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ") {
				// Level 1 gives operands 0–8 and sums 0–16; level 2 gives operands 10–49 and sums
				// 20–98.
				if(defculti == 1) {
					s1 = UnityEngine.Random.Range(0,9);
					s2 = UnityEngine.Random.Range(0,9);
				}
				if(defculti == 2) {
					s1 = UnityEngine.Random.Range(10,50);
					s2 = UnityEngine.Random.Range(10,50);
				}
				javab = s1 + s2;
				s11.text = s1.ToString();
				s22.text = s2.ToString();
				javabb.text = javab.ToString();
			}

			// Above 20 the number is split into tens and units. For example, 47 lights four tens
			// objects and seven units objects and hides the rest. This layout runs whatever the
			// label held, using s1 from this click or an earlier one.
			if(s1 > 20) {
                    d1 = (s1/10);
                    d2 = (s1%10);
                   
                    for(int i=0;i<d2;i++) {
                        yekanapeles1[i].SetActive(true);
                    }
                   
                    for(int i=d2;i<yekanapeles1.Length;i++) {
                        yekanapeles1[i].SetActive(false);
                    }
                   
                    for(int i=0;i<d1;i++) {
                        dahganapeles1[i].SetActive(true);
                    }
                   
                    for(int i=d1;i<dahganapeles1.Length;i++) {
                        dahganapeles1[i].SetActive(false);
                    }
                }

                // Up to 20, at most one tens object shows. 14 lights one tens object and four
                // units; 20 lights one tens object and ten units, so yekanapeles1 needs at least
                // ten entries.
                if(s1 <= 20) {
                    if(s1 <= 10) {
                        for(int i=0;i<dahganapeles1.Length;i++) {
                            dahganapeles1[i].SetActive(false);
                        }
						for(int i=0;i<s1;i++) {
                            yekanapeles1[i].SetActive(true);
                        }
                        for(int i=s1;i<yekanapeles1.Length;i++) {
                            yekanapeles1[i].SetActive(false);
                        }
                    }

                    if(s1 > 10) {
                        for(int i=0;i<(s1-10);i++) {
                            yekanapeles1[i].SetActive(true);
                        }

                        for(int i=(s1-10);i<yekanapeles1.Length;i++) {
                            yekanapeles1[i].SetActive(false);
                        }
                        dahganapeles1[0].SetActive(true);
                    }

                    if(s1 < 10 ) {
						for(int i=0;i<s1 ;i++) {
                            yekanapeles1[i].SetActive(true);
                        }
                        for(int i=s1;i<yekanapeles1.Length ;i++) {
                            yekanapeles1[i].SetActive(false);
                        }
						for(int i=0;i<dahganapeles1.Length;i++) {
							dahganapeles1[i].SetActive(false);
						}
                    }
					// Whichever branch ran, tens objects from index 1 up are hidden, and only
					// index 0 keeps the state that branch set.
					for(int i=1;i<dahganapeles1.Length;i++) {
                        dahganapeles1[i].SetActive(false);
                    }
                }

			// The second operand gets the same layout, with its digits kept in d11 and d12 for the
			// narration.
			if(s2 > 20) {

                d11 = (s2/10);
                d12 = (s2%10);
              
                for(int i=0;i<d12;i++) {
                    yekanapeles2[i].SetActive(true);
                }
               
                for(int i=d12;i<yekanapeles2.Length;i++) {
                    yekanapeles2[i].SetActive(false);
                }
               
                for(int i=0;i<d11;i++) {
                    dahganapeles2[i].SetActive(true);
                }
               
                for(int i=d11;i<dahganapeles2.Length;i++) {
                    dahganapeles2[i].SetActive(false);
                }
            }

            if(s2 <= 20) {
                if(s2 <= 10) {
                    for(int i=0;i<dahganapeles2.Length;i++) {
                        dahganapeles2[i].SetActive(false);
                    }
                    for(int i=0;i<s2 ;i++) {
                        yekanapeles2[i].SetActive(true);
                    }
                    for(int i=s2;i<yekanapeles2.Length ;i++) {
                        yekanapeles2[i].SetActive(false);
                    }
                }
                if(s2 > 10) {
                    for(int i=0;i<(s2-10);i++) {
                        yekanapeles2[i].SetActive(true);
                    }

                    for(int i=(s2-10);i<yekanapeles2.Length;i++) {
                        yekanapeles2[i].SetActive(false);
                    }
                    dahganapeles2[0].SetActive(true);
                }
                if(s2 < 10 ) {
                    for(int i=0;i<s2 ;i++) {
                        yekanapeles2[i].SetActive(true);
                    }
                    for(int i=s2;i<yekanapeles2.Length ;i++) {
                        yekanapeles2[i].SetActive(false);
                    }
                    for(int i=0;i<dahganapeles2.Length;i++) {
                        dahganapeles2[i].SetActive(false);
                    }
                }
                for(int i=1;i<dahganapeles2.Length;i++) {
                    dahganapeles2[i].SetActive(false);
                }
            }

			// The result gets the same layout, with d111 and d112 kept for the narration.
			if(javab > 20) {

				d111 = (javab/10);
				d112 = (javab%10);
				
				for(int i=0;i<d112;i++) {
					yekanapelejavab[i].SetActive(true);
				}
				
				for(int i=d112;i<yekanapelejavab.Length;i++) {
					yekanapelejavab[i].SetActive(false);
				}
				
				for(int i=0;i<d111;i++) {
					dahganapelejavab[i].SetActive(true);
				}
				
				for(int i=d111;i<dahganapelejavab.Length;i++) {
					dahganapelejavab[i].SetActive(false);
				}
			}
			
			if(javab <= 20) {
				if(javab <= 10) {
					for(int i=0;i<dahganapelejavab.Length;i++) {
						dahganapelejavab[i].SetActive(false);
					}
					for(int i=0;i<javab ;i++) {
						yekanapelejavab[i].SetActive(true);
					}
					for(int i=javab;i<yekanapelejavab.Length ;i++) {
						yekanapelejavab[i].SetActive(false);
					}
				}
				
				if(javab > 10) {
					for(int i=0;i<(javab-10);i++) {
						yekanapelejavab[i].SetActive(true);
					}
					
					for(int i=(javab-10);i<yekanapelejavab.Length;i++) {
						yekanapelejavab[i].SetActive(false);
					}
					dahganapelejavab[0].SetActive(true);
				}
				
				if(javab < 10 ) {
					for(int i=0;i<javab ;i++) {
						yekanapelejavab[i].SetActive(true);
					}
					for(int i=javab;i<yekanapelejavab.Length ;i++) {
						yekanapelejavab[i].SetActive(false);
					}
					for(int i=0;i<dahganapelejavab.Length;i++) {
						dahganapelejavab[i].SetActive(false);
					}
				}
				for(int i=1;i<dahganapelejavab.Length;i++) {
					dahganapelejavab[i].SetActive(false);
				}
			}

			// With sound not "on", nothing plays and the button stays clickable. The 12 s lock on
			// level 2 covers its longest run, about 12 s with both operands and the answer above
			// 20; level 1 narration ends by about 6 s.
			if(PlayerPrefs.GetString("vcmusic") == "on") {
				btncreate.GetComponent<Button>().enabled = false;
				StartCoroutine(s1snd());
				if(defculti == 2) {StartCoroutine(btnf2());}
				if(defculti == 1) {StartCoroutine(btnf1());}
			}
		});	
	}

	IEnumerator btnf1() {
		yield return new WaitForSeconds(7f);
		btncreate.GetComponent<Button>().enabled = true;
	}

	IEnumerator btnf2() {
		yield return new WaitForSeconds(12f);
		btncreate.GetComponent<Button>().enabled = true;
	}
	
	/// <summary>
	/// The tiny wait only moves the start to the next frame. A number up to 20 is a single clip.
	/// Above 20, the tens clip plays now, and vas1 adds the joining clip and the units 1 s and 2 s
	/// later. jamotaf starts at the same moment, not after vas1.
	/// </summary>
	IEnumerator s1snd() {
		yield return new WaitForSeconds(0.001f);
		if(s1 <= 20) {yekan[s1].Play();}
		if(s1 > 20) {
			dahgan[(d1-2)].Play();
			StartCoroutine(vas1());
		}
		StartCoroutine(jamotaf());
	}
	
	IEnumerator vas1() {
		yield return new WaitForSeconds(1f);
		// Round tens such as 30 end with the tens clip.
		if((s1%10) != 0) {
			jam_taf_mosani_va[3].Play();
			StartCoroutine(yekans1());
		}
	}
	
	IEnumerator yekans1() {
		yield return new WaitForSeconds(1f);
		yekan[d2].Play();
	}
	
	IEnumerator jamotaf() {
		
		// The subtraction label plays clip 1 and the addition label clip 0. The 3 s wait for s1
		// above 20 leaves room for vas1 and yekans1, which end at 2 s.
		if(txt_type_op.text == "ﻖﯾﺮﻔﺗ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ") {
			if(s1 <=20) {
				yield return new WaitForSeconds(1f);
				jam_taf_mosani_va[1].Play();
			}
			if(s1 > 20) {
				yield return new WaitForSeconds(3f);
				jam_taf_mosani_va[1].Play();
			}
		}

		if(txt_type_op.text == "ﻊﻤﺟ :ﺕﺎﯿﻠﻤﻋ ﻉﻮﻧ") {
			if(s1 <=20) {
				yield return new WaitForSeconds(1f);
				jam_taf_mosani_va[0].Play();
			}
			if(s1 > 20) {
				yield return new WaitForSeconds(3f);
				jam_taf_mosani_va[0].Play();
			}
		}

		// The second operand is read 1 s after the operation clip, in the same way as the first.
		StartCoroutine(s2snd());
	}
	
	IEnumerator s2snd() {
		yield return new WaitForSeconds(1f);
		if(s2 <= 20) {yekan[s2].Play();}
		if(s2 > 20) {
			dahgan[(d11-2)].Play();
			StartCoroutine(vas2());
		}
		// mosavi runs alongside s2snd's vas2 chain; its 3 s wait for s2 above 20 clears the 2 s
		// that chain takes.
		StartCoroutine(mosavi());
	}
	
	IEnumerator vas2() {
		yield return new WaitForSeconds(1f);
		if((s2%10) != 0) {
			jam_taf_mosani_va[3].Play();
			StartCoroutine(yekans2());
		}
	}
	
	IEnumerator yekans2() {
		yield return new WaitForSeconds(1f);
		yekan[d12].Play();
	}
	
	IEnumerator mosavi() {
		if(s2 <= 20) {
			yield return new WaitForSeconds(1f);
			jam_taf_mosani_va[2].Play();
		}
		if(s2 > 20) {
			yield return new WaitForSeconds(3f);
			jam_taf_mosani_va[2].Play();
		}
		StartCoroutine(s3javab());
	}
	
	/// <summary>
	/// Example, 25 − 12 on level 2: tens at 0 s, joining clip at 1 s, units at 2 s, subtraction
	/// clip at 3 s, yekan[12] at 4 s, clip 2 at 5 s, then yekan[13] at 8 s.
	/// </summary>
	IEnumerator s3javab() {
		yield return new WaitForSeconds(3f);
		if(javab <= 20) {yekan[javab].Play();}
		if(javab > 20) {
			dahgan[(d111-2)].Play();
			StartCoroutine(vajavab());
		}
	}
	
	IEnumerator vajavab() {
		yield return new WaitForSeconds(1f);
		if((javab%10) != 0) {
			jam_taf_mosani_va[3].Play();
			StartCoroutine(yekanjavab());
		}
	}
	
	IEnumerator yekanjavab() {
		yield return new WaitForSeconds(1f);
		yekan[d112].Play();
	}

	/// <summary>
	/// Runs every frame, so a change to the stored "slider_sfx_value" reaches every clip at once;
	/// with no stored value, all clips play at full volume.
	/// </summary>
	void Update () {
		if(PlayerPrefs.HasKey("slider_sfx_value")) {
			for(int i=0;i<yekan.Length;i++) {
				yekan[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
			for(int i=0;i<dahgan.Length;i++) {
				dahgan[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
			for(int i=0;i<jam_taf_mosani_va.Length;i++) {
				jam_taf_mosani_va[i].volume = PlayerPrefs.GetFloat("slider_sfx_value");
			}
		} else {
			for(int i=0;i<yekan.Length;i++) {
				yekan[i].volume = 1.0f;
			}
			for(int i=0;i<dahgan.Length;i++) {
				dahgan[i].volume = 1.0f;
			}
			for(int i=0;i<jam_taf_mosani_va.Length;i++) {
				jam_taf_mosani_va[i].volume = 1.0f;
			}
		}
	}
}
