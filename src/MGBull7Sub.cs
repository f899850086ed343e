using System.Collections.Generic;
using UnityEngine;

public class MGBull7Sub : MonoBehaviour
{
    //This will be spawned in-game, there will be 2 subs always
    //The main comp will be in charge of changing skin.
    //The other will copy from the main

    public static MGBull7Sub instance;
    public Material trailMat;
    public ParticleSystem ball;

    private ParticleSystem.MainModule psMain;

    [HideInInspector]
    public List<MGBull7Sub> b7subs;

    private void Awake()
    {
        // The first to wake becomes the main sub and owns the list. Later subs register into its
        // list.
        if (instance == null)
        {
            instance = this;
            b7subs = new List<MGBull7Sub>();
        }

        psMain = ball.main;

        SetSkin(ItemManager.indexSkinSpaceship7, true);        

        if (MGDebugHotkey.instance != null)
        {
            // Subs join only while MGDebugHotkey exists, so RefreshAll reaches only those.
            instance.b7subs.Add(this);
        }
    }

    public Color[] mainColors;
    public Color[] trailColors;

    public int skinIndex;

    public void SetSkin(int index, bool forced = false)
    {
        // forced reapplies even when the index is unchanged.
        if (skinIndex == index && !forced) return;

        skinIndex = index;

        //Main 
        if (instance == this)
            trailMat.SetColor("_TintColor", trailColors[index]);

        // index must be valid for both mainColors and trailColors.
        psMain.startColor = mainColors[index];
    }

    public static void RefreshAll()
    {
        if (instance == null || instance.b7subs == null) return;
        foreach (var sub in instance.b7subs)
        {
            sub.SetSkin(ItemManager.indexSkinSpaceship7, true);
        }
    }
}
