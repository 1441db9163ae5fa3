// A plain stand-in for the saved-games servers of Google Play Games and Game Center: each keeps the player's
// saved games, strings, by name, in memory.
using System.Collections.Generic;

public class SavedGamesServer
{
	public static SavedGamesServer GooglePlay = new SavedGamesServer(), GameCenter = new SavedGamesServer();

	readonly Dictionary<string, string> games = new Dictionary<string, string>();

	public void Write(string name, string data)
	{
		games[name] = data;
	}

	public string Read(string name)
	{
		return games.TryGetValue(name, out string data) ? data : null;
	}
}
