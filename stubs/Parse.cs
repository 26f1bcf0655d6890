// Stand-in for the Parse client and its server: objects and analytics events are kept in memory.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>True from a change until the next save.</summary>
		public bool IsDirty { get; private set; }

		public object this[string key]
		{
			get { return values[key]; }
			set
			{
				values[key] = value;
				IsDirty = true;
			}
		}

		public T Get<T>(string key)
		{
			return (T)values[key];
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public void Increment(string key)
		{
			this[key] = (ContainsKey(key) ? Get<int>(key) : 0) + 1;
		}

		public Task SaveAsync()
		{
			IsDirty = false;
			return Task.CompletedTask;
		}
	}

	public class ParseUser : ParseObject
	{
	}

	public static class ParseAnalytics
	{
		/// <summary>Each tracked event: its name and dimensions.</summary>
		public static List<KeyValuePair<string, IDictionary<string, string>>> Events = new List<KeyValuePair<string, IDictionary<string, string>>>();

		public static Task TrackEventAsync(string name, IDictionary<string, string> dimensions)
		{
			Events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, dimensions));
			return Task.CompletedTask;
		}
	}
}
