// Small working replacement for PreviewLabs' PlayerPrefs: values are held in memory, Flush writes
// them all to one plain text file (JSON) in the working directory, and that file is read back at
// first use, so progress survives a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public const string FileName = "playerprefs.json";
		private static Dictionary<string, string> values = File.Exists(FileName)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName))
			: new Dictionary<string, string>();

		public static void Flush(){
			File.WriteAllText(FileName, JsonSerializer.Serialize(values));
		}

		private static string Get(string key, string defaultValue){
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue){
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value){
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key, int defaultValue){
			return int.Parse(Get(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value){
			values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue){
			return float.Parse(Get(key, defaultValue.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		public static void SetBool(string key, bool value){
			values[key] = value.ToString();
		}

		public static bool GetBool(string key, bool defaultValue){
			return bool.Parse(Get(key, defaultValue.ToString()));
		}
	}
}
