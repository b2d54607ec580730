// 该代码是通过EZEngine工具自动生成，不要手动修改



public class AssistConfigTemplate : TemplateBase
{
    /// <summary>
    /// GetTemplate in AssistConfigDataComponent finds templates by list position and never reads
    /// this Id, so an Id and its index can differ.
    /// </summary>
    public uint Id { get; set; }
    public uint AssistRange { get; set; }
    public uint EnterType { get; set; }
    public string TouchAssist { get; set; }
    public uint AssistEffect { get; set; }
    public uint AssistNum { get; set; }
    public uint AssistTimes { get; set; }
    /// <summary>
    /// Action, sound, speak and position fields such as this one are kept as raw strings; nothing
    /// in this class parses or checks them.
    /// </summary>
    public string EnterBlowAction { get; set; }
    public uint EnterBlowEft { get; set; }
    public uint EnterBlowEftType { get; set; }
    public string EnterBlowSound { get; set; }
    public string AssistEnterAction { get; set; }
    public uint AssistEnterEft { get; set; }
    public uint AssistEnterEftType { get; set; }
    public string AssistEnterSound { get; set; }
    public string AssistEnterSpeak { get; set; }
    public uint AssistEnterPosType { get; set; }
    public string AssistEnterPos { get; set; }
    public string AssistAction { get; set; }
    public string AssistPos { get; set; }
    public string AssistSound { get; set; }
    public string AssistSpeak { get; set; }
    public string GoAwayAction { get; set; }
    public uint GoAwayEft { get; set; }
    public uint GoAwayEftType { get; set; }
    public string GoAwaySound { get; set; }
}
