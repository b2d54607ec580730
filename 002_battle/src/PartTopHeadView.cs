/*
 * Drives one battle head panel. OnBindViewElement must run first: it caches the root and its named
 * children, and every other method writes to those cached widgets. The later calls set the
 * portrait, the blood slider, the name and the panel's visibility, and show one of three result
 * markers. A set result also switches off the fire effect.
 */
using UnityEngine;

class PartTopHeadView
{
  private GameObject rootObj;
  private UITexture icon;
  private UISlider bloodSlider;
  private GameObject failObj;
  private GameObject winObj;
  private GameObject drawObj;
  private GameObject fxFire;
  private UILabel name;
	/// <summary>
	/// Every field stays null until this runs. Each Find assumes the named child exists; if one is
	/// missing, the GetComponent or gameObject access on the null result throws.
	/// </summary>
	public void OnBindViewElement(GameObject rootObj)
	{
    this.rootObj = rootObj;
    icon = rootObj.transform.Find("Icon").GetComponent<UITexture>();
    bloodSlider = rootObj.transform.Find("Blood").GetComponent<UISlider>();
    failObj = rootObj.transform.Find("Fail").gameObject;
    winObj = rootObj.transform.Find("Win").gameObject;
    drawObj = rootObj.transform.Find("Draw").gameObject;
    fxFire = rootObj.transform.Find("fx_zhandou").gameObject;
    // The effect root starts active with its "Particle System" child switched off. UpdateResult
    // turns the whole root off once a result arrives.
    fxFire.SetActive(true);
    fxFire.FindCom("Particle System").SetActive(false);
    name = rootObj.transform.Find("Name").GetComponent<UILabel>();
	}

  public void UpdateIcon(string iconText)
  {
    GameUtil.LoadHeadIcon(icon, iconText, ViewID.GCompBattle);
  }

  public void UpdateSliderValue(float value)
  {
    bloodSlider.value = value;
  }

  public void UpdateResult(groupCompetition.GCBattleResult result)
  {
    // NONE returns early, so the markers and the effect keep whatever state they had before.
    if (result == groupCompetition.GCBattleResult.NONE)
    {
      return;
    }
    fxFire.SetActive(false);
    if (result == groupCompetition.GCBattleResult.WIN)
    {
      winObj.SetActive(true);
      failObj.SetActive(false);
      drawObj.SetActive(false);
    }
    else if (result == groupCompetition.GCBattleResult.LOSE)
    {
      winObj.SetActive(false);
      failObj.SetActive(true);
      drawObj.SetActive(false);
    }
    else
    {
      winObj.SetActive(false);
      failObj.SetActive(false);
      drawObj.SetActive(true);
    }
  }

  public void IsShow(bool isShow)
  {
    rootObj.SetActive(isShow);
  }

  public void SetName(string name)
  {
    // The parameter shadows the field, so this.name is required to reach the label.
    this.name.text = name;
  }
}
