/// <summary>
/// Reads one chat entry's sender details, its message text, its time as a long, and its zone id.
/// </summary>
interface IPartChatItem
{
    string GetHeadIcon();
    string GetHeadBox();
    string GetPlayerName();
    int GetPlayerLevel();
    string GetCareerType();
    string GetChannelMark();
    string GetFashionIcon();
    int GetVipLevel();
    string GetChatMessage();
    long GetTime();
    int GetZoneId();

}
