namespace AlneZo
{
	/// <summary>
	/// An achievement known by name. Id is the Google Play id, since this build signs in to
	/// Google Play Games.
	/// </summary>
	public class Achievement
	{
		public string Name { get; private set; }
		public string Id { get; private set; }

		public Achievement(string name, string iosId, string androidId)
		{
			Name = name;
			Id = androidId;
		}
	}
}
