/*
 * Plays the bone logo animation on start, and each frame plays Logo2 on the logo audio source once
 * that source has stopped, just once. When the bone animation stops, turnon is set, and the next
 * frame calls StartUpdate on UpdateScript once, passing m_NeedToBeUpdated.
 */
using UnityEngine;
using SmoothMoves;

public class LogoControl : MonoBehaviour
{
    public BoneAnimation Logoplay;
    bool turnon;
    /// <summary>
    /// logo音乐.
    /// </summary>
    public AudioSource logo;
    /// <summary>
    /// logo1音乐.
    /// </summary>
    public AudioClip Logo1;
    /// <summary>
    /// logo2音乐.
    /// </summary>
    public AudioClip Logo2;
    //更新的脚本
    public StartupDemoUpdate UpdateScript;
    private bool	m_UpdateCalled = false;
    private bool	m_NeedToBeUpdated = false;
    bool playLogo2;
    void Start()
    {

        Logoplay.Play();
    }

    void Update()
    {
        if (!logo.isPlaying && !playLogo2)
        {
            logo.PlayOneShot(Logo2);
            playLogo2 = true;
        }
        if (turnon)
        {
            if (!m_UpdateCalled)
            {
                UpdateScript. StartUpdate(m_NeedToBeUpdated);
                m_UpdateCalled = true;
            }
        }
        else
        {
            if (!Logoplay.isPlaying)
            {
                turnon = true;

            }
        }
    }
}
