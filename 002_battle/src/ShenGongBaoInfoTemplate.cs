// 该代码是通过EZEngine工具自动生成，不要手动修改


public class ShenGongBaoInfoTemplate : TemplateBase
{
    public uint TypeId { get; set; }
    public uint Id { get; set; }
    public string Title { get; set; }
    public string Icon { get; set; }
    public string Intro { get; set; }
    public string Memo { get; set; }
    public string IntroMemo { get; set; }
    public uint IsShowButton { get; set; }
    public uint IconType { get; set; }
    public uint ModelType { get; set; }
    /// <summary>
    /// Stored as uint. Inside this class the simple name ViewID means this property, so reaching
    /// the ViewID enum here needs global:: qualification.
    /// </summary>
    public uint ViewID { get; set; }
}
