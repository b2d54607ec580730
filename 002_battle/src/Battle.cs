
/// <summary>
/// Holds one read-only battle configuration row: a string Id and CopyId, an Index, a time value and
/// six numbered enemy slots, each a string with int _x and _z values. GetByFieldName lets callers
/// read any of these fields by a runtime name, and returns false instead of throwing when the name
/// is unknown or the stored value cannot be cast to T.
/// </summary>
public class Battle
{
    public readonly string Id;
    public readonly string CopyId;
    public readonly int Index;
    public readonly int time;
    public readonly string Enemy_1;
    public readonly int Enemy_1_x;
    public readonly int Enemy_1_z;
    public readonly string Enemy_2;
    public readonly int Enemy_2_x;
    public readonly int Enemy_2_z;
    public readonly string Enemy_3;
    public readonly int Enemy_3_x;
    public readonly int Enemy_3_z;
    public readonly string Enemy_4;
    public readonly int Enemy_4_x;
    public readonly int Enemy_4_z;
    public readonly string Enemy_5;
    public readonly int Enemy_5_x;
    public readonly int Enemy_5_z;
    public readonly string Enemy_6;
    public readonly int Enemy_6_x;
    public readonly int Enemy_6_z;

    /// <summary>
    /// Compares fieldName case-insensitively against each field name in turn and boxes the first
    /// match into v. A null name matches none of them and takes the unknown-name path. On success,
    /// value holds the field and the method returns true.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
        object v;
        var status = true;
        if (string.Compare(fieldName, "Id", true) == 0) v = this.Id;
        else if (string.Compare(fieldName, "CopyId", true) == 0) v = this.CopyId;
        else if (string.Compare(fieldName, "Index", true) == 0) v = this.Index;
        else if (string.Compare(fieldName, "time", true) == 0) v = this.time;
        else if (string.Compare(fieldName, "Enemy_1", true) == 0) v = this.Enemy_1;
        else if (string.Compare(fieldName, "Enemy_1_x", true) == 0) v = this.Enemy_1_x;
        else if (string.Compare(fieldName, "Enemy_1_z", true) == 0) v = this.Enemy_1_z;
        else if (string.Compare(fieldName, "Enemy_2", true) == 0) v = this.Enemy_2;
        else if (string.Compare(fieldName, "Enemy_2_x", true) == 0) v = this.Enemy_2_x;
        else if (string.Compare(fieldName, "Enemy_2_z", true) == 0) v = this.Enemy_2_z;
        else if (string.Compare(fieldName, "Enemy_3", true) == 0) v = this.Enemy_3;
        else if (string.Compare(fieldName, "Enemy_3_x", true) == 0) v = this.Enemy_3_x;
        else if (string.Compare(fieldName, "Enemy_3_z", true) == 0) v = this.Enemy_3_z;
        else if (string.Compare(fieldName, "Enemy_4", true) == 0) v = this.Enemy_4;
        else if (string.Compare(fieldName, "Enemy_4_x", true) == 0) v = this.Enemy_4_x;
        else if (string.Compare(fieldName, "Enemy_4_z", true) == 0) v = this.Enemy_4_z;
        else if (string.Compare(fieldName, "Enemy_5", true) == 0) v = this.Enemy_5;
        else if (string.Compare(fieldName, "Enemy_5_x", true) == 0) v = this.Enemy_5_x;
        else if (string.Compare(fieldName, "Enemy_5_z", true) == 0) v = this.Enemy_5_z;
        else if (string.Compare(fieldName, "Enemy_6", true) == 0) v = this.Enemy_6;
        else if (string.Compare(fieldName, "Enemy_6_x", true) == 0) v = this.Enemy_6_x;
        else if (string.Compare(fieldName, "Enemy_6_z", true) == 0) v = this.Enemy_6_z;
        else
        {
            // An unknown name leaves v as default(T), so the cast below cannot fail, and the
            // caller gets default(T) together with false.
            v = default(T);
            status = false;
        }
        // The cast must unbox or downcast to exactly T. For example, GetByFieldName<long>("Index",
        // out x) fails to unbox the stored int, is caught, and returns false with x = 0.
        try { value = (T)v; }
        catch (System.Exception) { value = default(T); status = false; }
        return status;
    }

}
