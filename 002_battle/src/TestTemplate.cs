// 该代码是通过EZEngine工具自动生成，不要手动修改



public class TestTemplate : TemplateBase
{
    public uint Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// The three list properties are arrays and stay null until assigned, unlike the scalar
    /// properties, which start at zero.
    /// </summary>
    public string[] StringListType { get; set; }
    public uint[] UintListType { get; set; }
    public float[] FloatListType { get; set; }
    public uint IntType { get; set; }
    public float FloatType { get; set; }
    public string StringType { get; set; }
}
