/// <summary>
/// Publisher accounts whose pages "more games" can open.
/// </summary>
public enum AccountNames
{
	MiroRo_Games,
	Galactic_Games,
	BraroVia_Games,
	GallaRix
}

/// <summary>
/// The store the links point at; EssentialLinks opens links only for AndroidAccount.
/// </summary>
public enum AccountType
{
	AndroidAccount
}
