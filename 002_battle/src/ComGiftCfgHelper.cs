/*
 * Loads gift config rows and expands each row's raw gift string into a list of GiftCount entries.
 * ReLoad loads the rows from the path held by ConfigMgr. It then walks every row and replaces that
 * row's GiftList with the parsed pairs.
 */
using System;
using GameFramework;
using System.Collections.Generic;
using Privilege;

public class ComGiftCfgHelper : ICfgHelper<ComGiftCfgHelper, ComGiftCfg> {
    public ComGiftCfgHelper() {

    }

    public override void ReLoad() {
        LoadByPath(ConfigMgr.instance.m_ComGiftCfg,parseGiftList);
        parseGiftList();
    }

    private void parseGiftList() {

        List<ComGiftCfg> list = GetAllCfg();
        foreach (ComGiftCfg cfgItem in list) {
            parseGiftList(cfgItem);
        }

    }

    /// <summary>
    /// Splits on ';' into entries and each entry on ':' into id and count, so "101:2;205:1" yields
    /// (101,2) and (205,1). An empty string or a trailing ';' gives an entry with no ':', and index
    /// 1 then throws. A non-numeric count makes int.Parse throw, and a null Gift throws on Split.
    /// </summary>
    private void parseGiftList(ComGiftCfg cfgItem) {
        string gift = cfgItem.Gift;
        string[] giftArray = gift.Split(';');
        List<GiftCount> giftList = new List<GiftCount>();
        foreach (string giftStr in giftArray) {
            string[] giftInfoArray = giftStr.Split(':');
            string giftId = giftInfoArray[0];
            int num = int.Parse(giftInfoArray[1]);
            giftList.Add(new GiftCount(giftId, num));
        }
        cfgItem.GiftList = giftList;
    }


}


/// <summary>
/// One parsed gift entry: an item id string and its count, both fixed at construction.
/// </summary>
public class GiftCount {

    string giftId;
    int count;
    public GiftCount(string giftId, int count) {
        this.giftId = giftId;
        this.count = count;
    }

    public string GiftId {
        get {
            return giftId;
        }
    }

    public int Count {
        get {
            return count;
        }
    }
}
