/// <summary>
/// Shared url markup template and its separators: id and type pairs before '&amp;', the handler's
/// extra info after it.
/// </summary>
class HyperLinkConst
{
    public const string HyperLinkFormat = "[url=id:{0};type:{1}&{2}][ff0000]{3}[-][/url]";
    public const string ItemNameFormat = "[{0}]";
    public const string idKey = "id";
    public const string typeKey = "type";

    public const char urlHeaderSplitChar = '&';
    public const char firstSpe = ';';
    public const char secondSpe = ':';
}
