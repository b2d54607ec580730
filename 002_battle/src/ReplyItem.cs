/*
 * Holds one row of the feedback reply list. Awake looks up the time, name, GM icon and content
 * widgets by child path once, and the setters then write into them, so a row must be awake before
 * it is filled.
 */
using UnityEngine;

class ReplyItem : MonoBehaviour
{
     private UILabel lblTime;
     private UILabel lblname;
     private UISprite gmIcon;
     private UILabel lblContent;

     private void Awake()
     {
         lblTime = gameObject.FindThenScript<UILabel>("time");
         lblname = gameObject.FindThenScript<UILabel>("name");
         gmIcon = gameObject.FindThenScript<UISprite>("name/GM_icon");
         lblContent = gameObject.FindThenScript<UILabel>("name/Content");
     }

     public void SetTimeText(string value)
     {
         lblTime.text = value;
     }

     public void SetNameText(string value)
     {
         lblname.text = value;
     }

     public void SetGMIconVisable(bool visable)
     {
         gmIcon.gameObject.SetVisible(visable);
     }

     public void SetContent(string value)
     {
         lblContent.text = value;
     }
}
