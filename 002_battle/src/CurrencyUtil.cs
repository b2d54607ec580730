/*
 * Writes an amount into a label and colours it red when it exceeds what the main role holds, white
 * otherwise; coin amounts compare against Coin, diamond amounts against Gold, so 500 against 300
 * held shows red.
 */
using UnityEngine;
using NSGameData;

public class CurrencyUtil
{
    public CurrencyUtil()
    {

    }

    public static void SetCoinNumDisplay(UILabel coinLabel, int num)
    {
        coinLabel.text = num.ToString();
        if (num > GameData.MainRole.Coin)
        {
            coinLabel.color = Color.red;
        }
        else
        {
            coinLabel.color = Color.white;
        }
    }

    public static void SetDiamondNumDisplay(UILabel coinLabel, int num)
    {
        coinLabel.text = num.ToString();
        if (num > GameData.MainRole.Gold)
        {
            coinLabel.color = Color.red;
        }
        else
        {
            coinLabel.color = Color.white;
        }
    }
}
