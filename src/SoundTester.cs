/*
 * Lets a tester step through the WeaponView children of this object and trigger their sounds. On
 * Start it gathers every child that has a WeaponView, gives each one this object's AudioSource,
 * and shows only the view at the current index. Next and Previous move that index with wraparound
 * and then select again. The play methods forward to whichever view Select chose last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundTester : MonoBehaviour
{
    WeaponView m_weaponView;
    #region private fields

    List<WeaponView> weaponlist = new List<WeaponView>();
    int m_currentIndex;
    #endregion

    #region public properties
    public int CurrentIndex
    {
        get
        {
            return m_currentIndex;
        }

        set
        {
            m_currentIndex = value;
            // Wraps out-of-range values to the other end: with 3 views, setting 3 gives 0 and
            // setting -1 gives 2.
            if (m_currentIndex >= weaponlist.Count)
            {
                m_currentIndex = 0;
            }
            else if (m_currentIndex < 0)
            {
                m_currentIndex = weaponlist.Count - 1;
            }
        }
    }
    #endregion

    #region private methods
    void Start()
    {

        foreach (Transform child in transform)
        {
            if (child.GetComponent<WeaponView>())
            {
                m_weaponView = child.GetComponent<WeaponView>();        
                m_weaponView.Init(GetComponent<AudioSource>());
                weaponlist.Add(m_weaponView);
            }
        }
        Select();
    }

    public void Next()
    {
        CurrentIndex += 1;
        Select();
    }

    public void Previous()
    {
        CurrentIndex -= 1;
        Select();
    }

    private void Select()
    {
        for (int index = 0; index < weaponlist.Count; index++)
        {
            // Activates only the matching view and deactivates the rest, so exactly one weapon is
            // visible.
            if (index == CurrentIndex)
            {
                weaponlist[index].gameObject.SetActive(true);
                m_weaponView = weaponlist[index];
            }
            else
            {
                weaponlist[index].gameObject.SetActive(false);
            }
        }
    }

    #endregion

    public void PlayDeploy()
    {
        m_weaponView.PlayDeploy();
    }

    #region fire
    public void PlayFire()
    {
        m_weaponView.PlayFire(1);
    }

    public void PlayReload()
    {
        m_weaponView.StartReload();
    }
    #endregion
}
