// Stand-in for the Parse SDK and its backend (a game's server with sign-in): a user's fields are saved in memory.
namespace Parse {
	public class ParseUser {
		public static ParseUser CurrentUser;
		Dictionary<string, object> fields = new(), saved = new();

		public object this[string key] { get => fields[key]; set => fields[key] = value; }
		public bool IsKeyDirty (string key) => !Equals(fields[key], saved.GetValueOrDefault(key));
		public Task SaveAsync () { saved = new(fields); return Task.CompletedTask; }
	}
}
