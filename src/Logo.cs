/*
 * Fades a sprite in from transparent black, holds it for m_waitMax seconds, fades it out and then
 * loads m_strNextScene. A tap can skip straight to loading once the fade-in has finished.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
	
	SpriteRenderer m_spRend;
	
	public float m_fadeSpeed;
	
	public enum eSeq
	{
		init=0,
		fade_in,
		stay,
		fade_out,
		load_next_scene,
	};
	public eSeq m_eSeq;
	
	public float m_waitMax;
	private float m_curTime;
	
	
	public string m_strNextScene;


	void Awake () {
		m_spRend = GetComponent<SpriteRenderer>();
		m_spRend.color = new Color(0, 0, 0, 0);
	}
	
	void Update () {
		
		Color color = m_spRend.color;
		// A touch ending during stay or fade_out jumps to load_next_scene; touches during init or
		// fade_in are ignored.
		if(m_eSeq != eSeq.init && Input.touchCount > 0)
		{
			
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				if(m_eSeq != eSeq.fade_in && m_eSeq != eSeq.init)
				{
					m_eSeq = eSeq.load_next_scene;
				}
			}
		}
		switch (m_eSeq) {
		case eSeq.init:
			m_eSeq = eSeq.fade_in;
			break;
		case eSeq.fade_in:
			// Every channel, alpha included, rises by m_fadeSpeed per second, but only red ends
			// the phase. Example: with m_fadeSpeed 2, red passes 1 after about 0.5 seconds.
			color += Color.white * m_fadeSpeed * Time.deltaTime;
			
			//end
			if (color.r > 1) {
				color.r = 1;
				m_eSeq= eSeq.stay;
			}
			if (color.g > 1) {
				color.g = 1;
			}
			if (color.b > 1) {
				color.b = 1;
			}
			if (color.a > 1) {
				color.a = 1;
			}
			break;
		case eSeq.stay:
			m_curTime += Time.deltaTime;
			if (m_curTime > m_waitMax) {
				m_eSeq = eSeq.fade_out;
			}
			break;
		case eSeq.fade_out:
			color -= Color.white * m_fadeSpeed * Time.deltaTime;
			
			//end
			if (color.r < 0) {
				color.r = 0;
				m_eSeq=eSeq.load_next_scene;
			}
			if (color.g < 0) {
				color.g = 0;
			}
			if (color.b < 0) {
				color.b = 0;
			}
			if (color.a < 0) {
				color.a = 0;
			}
			break;
		case eSeq.load_next_scene:
			Application.LoadLevel(m_strNextScene);
			break;
		}
		m_spRend.color = color;
	}
}
