/*
 * Serializable settings for one splash screen: its image, sound and phase durations.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenInfo {
    public Texture2D m_texture;
    public AudioClip m_sound;
    public float m_fadeInTime = 1;
    public float m_OnScreenTime = 1;
    public float m_fadeOutTime = 1;
}
