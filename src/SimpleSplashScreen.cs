/*
 * Shows the configured screens one after another as full-screen images that fade in, hold and fade
 * out, then loads the next scene. Update drives a state machine that changes the alpha of
 * m_currentColor, and OnGUI draws m_screens[0] with that tint. Each finished or skipped screen is
 * removed from the list, so the current screen is always at index 0. A skip input jumps straight
 * to CHANGE, which drops the current screen and starts the next.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleSplashScreen : MonoBehaviour
{
    /// <summary>
    /// DELAY runs once before the first screen; START_NEW through FADE_OUT show one screen; CHANGE
    /// picks the next one or ends.
    /// </summary>
    enum State
    {
        DELAY,
        START_NEW,
        FADE_IN,
        ON_SCREEN,
        FADE_OUT,
        CHANGE,
        END
    }

    public float m_delayBeforeSplash;
    public string m_afterSplashScene;

    public KeyCode[] m_skipKeys;
    public bool m_skipOnMouseClick;
    public bool m_skipOnTouch;

    public List<ScreenInfo> m_screens;


    /// <summary>
    /// Tint used by OnGUI; only its alpha moves, between m_alphedColor and m_fullColor.
    /// </summary>
    private Color m_currentColor;
    /// <summary>
    /// Taken from the screen size once in Start, so a later resize does not change it.
    /// </summary>
    private Rect m_spaceRect;

    private Color m_alphedColor;
    private Color m_fullColor;

    private State m_state;
    /// <summary>
    /// Seconds spent in the current state, reset to 0 on every transition.
    /// </summary>
    private float m_timeCounter;

    private AudioSource m_audioSource;
	// Use this for initialization
	void Start ()
	{
        // With an empty list the state goes straight to END, so Update and OnGUI never read
        // m_screens[0].
        if (m_screens.Count > 0)
	    {
	        m_state = State.DELAY;
	        m_spaceRect = new Rect(0, 0, Screen.width, Screen.height);
	        m_fullColor = Color.white;
	        m_alphedColor = new Color(m_fullColor.r, m_fullColor.g, m_fullColor.b, 0);
	        m_timeCounter = 0;
            m_audioSource = (AudioSource)gameObject.AddComponent("AudioSource");
	    }
	    else
	    {
            Debug.LogWarning("There were no screens on the Screens field. Setup a screen before running.");
	        m_state = State.END;
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Skips are ignored in END; the return leaves CHANGE to run on the next frame.
	    if (m_state != State.END && KeyHit(m_skipKeys))
	    {
            m_state = State.CHANGE;
            return;
	    }
	    switch (m_state)
	    {
	        case State.DELAY:
	            m_timeCounter = m_timeCounter + Time.deltaTime;
	            if (m_timeCounter >= m_delayBeforeSplash)
	            {
	                m_timeCounter = 0;
	                m_state = State.START_NEW;
	            }
	            break;
            case State.START_NEW:
	            // Each screen starts fully transparent before its fade-in.
	            m_currentColor = m_alphedColor;
	            m_timeCounter = 0;
	            m_state = State.FADE_IN;
                m_audioSource.PlayOneShot(m_screens[0].m_sound);
	            break;
            case State.FADE_IN:
	            m_timeCounter = m_timeCounter + Time.deltaTime;
	            // The fraction is clamped by Lerp; with m_fadeInTime 2 and 0.5 seconds elapsed,
	            // alpha is 0.25.
	            m_currentColor = Color.Lerp(m_alphedColor, m_fullColor, m_timeCounter/m_screens[0].m_fadeInTime);
	            if (m_timeCounter >= m_screens[0].m_fadeInTime)
	            {
	                m_timeCounter = 0;
	                m_state = State.ON_SCREEN;
	            }
	            break;	
            case State.ON_SCREEN:
                m_timeCounter = m_timeCounter + Time.deltaTime;
	            if (m_timeCounter >= m_screens[0].m_OnScreenTime)
	            {
	                m_timeCounter = 0;
	                m_state = State.FADE_OUT;
	            }
	            break;
	        case State.FADE_OUT:
	            m_timeCounter = m_timeCounter + Time.deltaTime;
	            m_currentColor = Color.Lerp(m_fullColor, m_alphedColor, m_timeCounter/m_screens[0].m_fadeOutTime);
	            if (m_timeCounter >= m_screens[0].m_fadeOutTime)
	            {
	                m_timeCounter = 0;
	                m_state = State.CHANGE;
	            }
	            break;
            case State.CHANGE:
	            // This removes the entry from the serialized list itself, so the next screen moves
	            // to index 0.
	            m_screens.RemoveAt(0);
	            if (m_screens.Count == 0)
	            {
	                m_state = State.END;
	            }
	            else
	            {
	                m_state = State.START_NEW;
	            }
	            break;	
            case State.END:
	            GUI.color = Color.white;
	            // END is checked every frame; with an empty scene name it stays here and loads
	            // nothing.
	            if (m_afterSplashScene != string.Empty)
	            {
	                Application.LoadLevel(m_afterSplashScene);
	            }
	            break;
	    }
	}

    void OnGUI()
    {
        // OnGUI runs for several event types per frame; drawing only on Repaint draws the texture
        // once per frame.
        if (Event.current.type.Equals(EventType.Repaint))
        {
            if (m_state != State.END)
            {
                GUI.color = m_currentColor;
                // ScaleAndCrop fills the whole screen and crops the overflow; alpha blending lets
                // the tint's alpha fade the image.
                GUI.DrawTexture(m_spaceRect, m_screens[0].m_texture, ScaleMode.ScaleAndCrop, true);
            }
        }
    }

    /// <summary>
    /// True if any listed key, and if enabled any of mouse buttons 0 to 2 or any new touch, went
    /// down this frame.
    /// </summary>
    bool KeyHit(KeyCode[] keys)
    {
	    for (int i = 0; i < keys.Length; i++)
	    {
	        if (Input.GetKeyDown(keys[i]))
	        {
	            return true;
	        }
	    }
	    if (m_skipOnMouseClick)
	    {
	        for (int mouseIndex = 0; mouseIndex < 3; mouseIndex++)
	        {
	            if (Input.GetMouseButtonDown(mouseIndex))
	            {
	                return true;
	            }
	        }
	    }
	    if (m_skipOnTouch)
	    {
	        for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
	        {
	            if (Input.GetTouch(touchIndex).phase == TouchPhase.Began)
	            {
	                return true;
	            }
	        }
	    }
	    return false;
	}
}
