/*
 * Pager that moves a current page between a minimum and maximum, both kept at 1 or above, using
 * left and right buttons and a cur/max label found under the given prefab. Every curPage
 * assignment clamps into range, rewrites the label and fires onChange. With bIsUnrolling set, a
 * click past either end wraps to the other end; without it, the click does nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIPage
{
    public bool bIsUnrolling;
    private UILabel pageLabel;
    private int _minPage = 1;
    private int _maxPage = 1;
    private int _curPage = 1;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    /// <summary>
    /// The prefab needs children named leftButton, rightButton and pageLabel, the last with a
    /// UILabel.
    /// </summary>
    public UIPage(GameObject pagePerfab, int min = 1, int max = 1)
    {
        UIEventListener leftListener = UIEventListener.Get(pagePerfab.transform.Find("leftButton").gameObject);
        leftListener.onClick = new Action<GameObject>(this.OnLeftClick);
        UIEventListener rightListener = UIEventListener.Get(pagePerfab.transform.Find("rightButton").gameObject);
        rightListener.onClick = new Action<GameObject>(this.OnRightClick);
        this.pageLabel = pagePerfab.transform.Find("pageLabel").GetComponent<UILabel>();
        // Setting the range writes the label.
        this.SetPageRange(min, max);
    }
    private void OnLeftClick(GameObject go)
    {
        if (this.curPage == this.minPage)
        {
            if (this.bIsUnrolling)
            {
                this.curPage = this.maxPage;
            }
        }
        else
        {
            this.curPage--;
        }
    }
    private void OnRightClick(GameObject go)
    {
        if (this.curPage == this.maxPage)
        {
            if (this.bIsUnrolling)
            {
                this.curPage = this.minPage;
            }
        }
        else
        {
            this.curPage++;
        }
    }
    /// <summary>
    /// min is set twice because its setter clamps to the current maximum: going from 1..1 to 3..5,
    /// min first stays 1, max becomes 5, then min becomes 3 and lifts curPage to 3.
    /// </summary>
    public void SetPageRange(int min, int max)
    {
        this.minPage = min;
        this.maxPage = max;
        this.minPage = min;
    }
    public int minPage
    {
        get
        {
            return this._minPage;
        }
        set
        {
            if (value < 1)
            {
                this._minPage = 1;
            }
            else
            {
                if (value > this._maxPage)
                {
                    this._minPage = this._maxPage;
                }
                else
                {
                    this._minPage = value;
                }
            }
            // Lifting the minimum past the current page goes through curPage, which also refreshes
            // the label and fires onChange.
            if (this._minPage > this._curPage)
            {
                this.curPage = this._minPage;
            }
        }
    }
    public int maxPage
    {
        get
        {
            return this._maxPage;
        }
        set
        {
            if (value < this._minPage)
            {
                this._maxPage = this._minPage;
            }
            else
            {
                this._maxPage = value;
            }
            // A lower maximum pulls the current page down; otherwise the label is refreshed
            // without firing onChange.
            if (this._maxPage < this._curPage)
            {
                this.curPage = this._maxPage;
            }
            else
            {
                this.pageLabel.text = this._curPage + "/" + this._maxPage;
            }
        }
    }
    public int curPage
    {
        get
        {
            return this._curPage;
        }
        set
        {
            // Example: range 2..5, setting 7 stores 5 and setting 0 stores 2; onChange fires even
            // if the page did not change.
            if (value < this.minPage)
            {
                this._curPage = this.minPage;
            }
            else
            {
                if (value > this._maxPage)
                {
                    this._curPage = this._maxPage;
                }
                else
                {
                    this._curPage = value;
                }
            }
            this.pageLabel.text = this._curPage + "/" + this._maxPage;
            EventDelegate.Execute(this.onChange);
        }
    }
}
