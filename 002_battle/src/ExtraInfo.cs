/// <summary>
/// Id plus an optional encoded key:value string produced by a link handler's Encode.
/// </summary>
class ExtraInfo
{
    public string Id { get; set; }

    public string Value { get; set; }
}
