// Stand-in for JsonFx.Json, which NuGet does not serve here: the calls SaveManager makes, handing
// the work on to System.Text.Json (public fields included).
using System.IO;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, new JsonWriterSettings().Options());
		}
	}

	public class JsonWriterSettings
	{
		public bool PrettyPrint;

		internal JsonSerializerOptions Options()
		{
			return new JsonSerializerOptions { IncludeFields = true, WriteIndented = this.PrettyPrint };
		}
	}

	public class JsonDataWriter
	{
		private JsonWriterSettings settings;

		public JsonDataWriter(JsonWriterSettings settings)
		{
			this.settings = settings;
		}

		public void Serialize(TextWriter output, object data)
		{
			output.Write(JsonSerializer.Serialize(data, data.GetType(), this.settings.Options()));
		}
	}
}
