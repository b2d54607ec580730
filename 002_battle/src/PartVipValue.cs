
/// <summary>
/// Displays a VIP level as digit sprites. Child "0" takes the first digit and child "1" takes the
/// second, or is hidden for a single digit. Then each child is made pixel-perfect and scaled by
/// multiple, which defaults to 0.75.
/// </summary>
public class PartVipValue : MySingleton<PartVipValue>
{
	public tagItemData m_data;

	void Start()
	{

	}

	void Update()
	{

	}

	public void setData(int vip,float multiple=0.75f)
	{
		char[] vipArray = vip.ToString().ToCharArray();
		// For vip 12, this line sets font_vip1 and child "1" gets font_vip2; any digit past the
		// second is not shown.
		this.transform.Find("0").GetComponent<UISprite>().spriteName = "font_vip"+vipArray[0];

		if (vipArray.Length>1)
		{
			this.transform.Find("1").gameObject.SetActive(true);
			this.transform.Find("1").GetComponent<UISprite>().spriteName = "font_vip"+vipArray[1];
		}
		else
		{
			this.transform.Find("1").gameObject.SetActive(false);
		}
		for (int i = 0; i < this.transform.childCount; i++)
		{
			var item = this.transform.GetChild(i).gameObject;
			item.GetComponent<UISprite>().MakePixelPerfect();
			item.GetComponent<UISprite>().width = (int)(item.GetComponent<UISprite>().width * multiple);
			item.GetComponent<UISprite>().height = (int)(item.GetComponent<UISprite>().height * multiple);

		}

	}
}
