/// <summary>
/// An internal class with no state; its constructor does nothing.
/// </summary>
internal class Placeholder
{
	public Placeholder()
	{
	}
}
