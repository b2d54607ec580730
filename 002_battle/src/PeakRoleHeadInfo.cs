/*
 * Carries a peak-arena player's name, head icon path, quality frame ID and win count as an
 * IRoleHeadInfo. The constructor sets the values once, and the properties return them unchanged.
 */
using UnityEngine;

public class PeakRoleHeadInfo: IRoleHeadInfo
{
    private int wCount;
    private string image;
    private string qName;
    private string nme;
    public PeakRoleHeadInfo(string nm, string img,string qN,int winC)
    {
        nme = nm;
        image = img;
        qName = qN;
        wCount = winC;
    }

    public string UserHeadIconPath
    {
        get
        {
            return image;
        }
    }

    public string UserQualityFrameId
    {
        get
        {
            return qName;
        }
    }

    public int WinNum
    {
        get
        {
            return wCount;
        }
    }

    public string ShowName
    {
        get
        {
            return nme;
        }
    }
}
