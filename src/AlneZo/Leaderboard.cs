namespace AlneZo
{
	/// <summary>
	/// A leaderboard known by name. Id is the Google Play id, since this build signs in to
	/// Google Play Games.
	/// </summary>
	public class Leaderboard
	{
		public string Name { get; private set; }
		public string Id { get; private set; }

		public Leaderboard(string name, string iosId, string androidId)
		{
			Name = name;
			Id = androidId;
		}
	}
}
