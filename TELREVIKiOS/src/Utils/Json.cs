using System.Text.Json;

namespace TELREVIK.Utils
{
	/// <summary>
	/// Writes a value as JSON text, e.g. a list of product identifiers for a log line.
	/// </summary>
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}
	}
}
