/*
 * Holds one gift-package config row: display data (name, quality, icon, description, sell price,
 * itemspit) plus a raw gift string. The raw string lists the contents as semicolon-separated
 * id:count pairs, which ComGiftCfgHelper turns into GiftList.
 */
using System.Collections.Generic;

public class ComGiftCfg {
    private string id;
    /// <summary>
    /// Raw contents such as "101:2;205:1"; this class offers no setter for it.
    /// </summary>
    private string gift;
    /// <summary>
    /// Stays null until ComGiftCfgHelper parses gift; it is the only field with a setter.
    /// </summary>
    private List<GiftCount> giftList;

    private string name;
    private int quality;
    private string icon;
    //Description   
    private string description;
    //ItemSplit     
    private string itemspit;
    private int sellPrice;






    public ComGiftCfg() {
    }





    public string Name {
        get {
            return name;
        }
    }

    public int Quality {
        get {
            return quality;
        }
    }

    public string Icon {
        get {
            return icon;
        }
    }

    public string Description {
        get {
            return description;
        }
    }

    public string Itemspit {
        get {
            return itemspit;
        }
    }

    public int SellPrice {
        get {
            return sellPrice;
        }
    }

    public string Id {
        get {
            return id;
        }
    }

    public string Gift {
        get {
            return gift;
        }
    }

    public List<GiftCount> GiftList {
        get {
            return giftList;
        }

        set {
            giftList = value;
        }
    }
}
