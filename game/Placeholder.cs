/// <summary>
/// Empty internal class whose only member is a parameterless constructor.
/// </summary>
internal class Placeholder {
	public Placeholder() {}
}
