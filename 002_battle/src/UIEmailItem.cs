/*
 * Fills one mail row's labels, icon and read markers from an EmailInfo, and opens the mail when
 * the row is clicked.
 */
using UnityEngine;

public class UIEmailItem : MonoBehaviour
{
    EmailProtos.EmailInfo emailInfo;

    public void UpdateItem(EmailProtos.EmailInfo info)
    {
        emailInfo = info;
        this.transform.Find("Label").GetComponent<UILabel>().text = info.title;
        this.transform.Find("Sender").GetComponent<UILabel>().text = info.sender;
        this.transform.Find("Deadline").GetComponent<UILabel>().text = TimeUtil.GetTimeStr(info.sendTime);
        this.transform.Find("ExpirationTime").GetComponent<UILabel>().text = info.expirationTime;
		// Read mails use checkIcon and unread ones use subjectIcon. Exactly one of the read and
		// unread markers is active.
		this.transform.Find("Item/Icon").GetComponent<UISprite>().spriteName = emailInfo.isChecked ? info.checkIcon : info.subjectIcon;
        if (emailInfo.isChecked)
        {
            this.transform.Find("read").gameObject.SetActive(true);
            this.transform.Find("unread").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("read").gameObject.SetActive(false);
            this.transform.Find("unread").gameObject.SetActive(true);
        }
        UIButton btn = transform.gameObject.AddComponent<UIButton>();
        btn.SetClickEvent(OnClickItem);
    }
    //打开邮件，并显示邮件内容
    private void OnClickItem()
    {
        // A click reports the check to the server and opens the content view. It then marks the
        // mail read locally, which re-sorts the list and refreshes the mail view.
        NetMsg_Email.SendEmailMsg(EmailProtos.EmailRequestType.Email_Check, emailInfo.emailId);
        UIEmailContentLogic.instance.Show(emailInfo);
        EmailDataMgr.instance.CheckEmail(emailInfo);
    }
}
