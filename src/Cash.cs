/// <summary>
/// Whether a currency change adds to the saved balance or takes from it.
/// </summary>
public enum Cash
{
	Add,
	Subtract
}
