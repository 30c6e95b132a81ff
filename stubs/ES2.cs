// Stand-in for Easy Save 2 (ES2), written from the game's calls; not the library. Save and Load take
// "file?tag=name" (with "&encrypt=true" as well, accepted and ignored: the value is stored as it is)
// and keep each file's tagged values as JSON under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class ES2 {

	public static void Save<T> (T value, string path) {
		var (file, tag) = Parse(path);
		var values = Read(file);
		values[tag] = JsonSerializer.SerializeToElement(value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file, JsonSerializer.Serialize(values));
	}

	/// <summary>A tag never saved loads as default(T).</summary>
	public static T Load<T> (string path) {
		var (file, tag) = Parse(path);
		return Read(file).TryGetValue(tag, out var value) ? value.Deserialize<T>() : default;
	}

	static (string file, string tag) Parse (string path) {
		var parts = path.Split('?');
		var query = parts[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
		return (Path.Combine(Application.persistentDataPath, parts[0]), query["tag"]);
	}

	static Dictionary<string, JsonElement> Read (string file) {
		return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
	}
}
