/*
 * Holds the lottery state shared by logic and view: the server's gold amount, the digit place
 * being revealed, the spin flag and the message list. GenANumber resets the place to 0, and the
 * view's coroutine walks it upward with MoveDigitPlace. Fire calls the action passed to Register,
 * so Register must run first.
 */
using System.Collections.Generic;
using System;

public class FortuneCatViewData {

    ViewDataMonitor monitor;
    int aRandomNum;
    bool isLottering;
    int curDigitPlace;

    List<FortuneCatMsgData> msgs = new List<FortuneCatMsgData>();
    public List<FortuneCatMsgData> Msgs
    {
        get { return msgs; }
        set { msgs = value; }
    }

    public int CurDigitPlace
    {
        get { return curDigitPlace; }
    }

    public int GetNumAtSpecifyDigitPlace
    {
        get {          
            // Extracts one decimal digit: for 4827 at place 1, (4827 % 100 - 4827 % 10) / 10 = (27
            // - 7) / 10 = 2.
            int nextPlaceValue = (int)(Math.Pow(10, CurDigitPlace + 1));
            int placeValue = (int)(Math.Pow(10, CurDigitPlace));
            int num = 0;
            // placeValue is at least 1 for places 0 and up, so this branch does not run in practice.
            if(placeValue == 0)
            {
                num = aRandomNum % nextPlaceValue - aRandomNum % placeValue;
            }
            else
            {
                num = (aRandomNum % nextPlaceValue - aRandomNum % placeValue) / placeValue;
            }
            return num;
        }
    }

    public bool IsLottering
    {
        get { return isLottering; }
        set { isLottering = value; }
    }

    public int ARandomNum
    {
        get { return aRandomNum; }
    }

    public void Register(Action updateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(() => { updateFunc(); });
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    public void GenANumber(int aNum)
    {
        aRandomNum = aNum;
        curDigitPlace = 0;
    }

    public void MoveDigitPlace()
    {
        curDigitPlace++;
    }

    public FortuneCatItem SynItem
    {
        // Read fresh from FortuneCatHolder on each access, not cached.
        get { return FortuneCatHolder.Instance.GetItem(); }
    }
}

public class FortuneCatMsgData
{
    string name;
    int num;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public int Num
    {
        get { return num; }
        set { num = value; }
    }
}
