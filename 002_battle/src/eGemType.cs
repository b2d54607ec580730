/// <summary>
/// The gem attribute kinds a magic weapon's attribute icon is chosen by.
/// </summary>
public enum eGemType
{
	Diamond = 1,
	SoulAnimal = 2,
}
