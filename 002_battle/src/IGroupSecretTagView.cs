/*
 * Tab view contract for the group secret screen: it takes base info data, redraws, hides, returns
 * its name and a background, and toggles a head drop animation.
 */
using UnityEngine;

public interface IGroupSecretTagView
{
    void UpdateData(SecretBaseInfoSynData data);

    void UpdateView();

    void Hide();

    string ViewName();

    string GetBg();

    void HeadDropAnimation(bool status);
}
