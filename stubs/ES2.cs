// Stand-in for the save plug-in (ES2), which no registry serves: the three calls the scripts make.
// An identifier is "file?tag=name"; the file, in the current folder, holds one "tag<TAB>value" line
// a tag, the untagged value under the empty tag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	public static void Save<T>(T data, string identifier)
	{
		var values = Read(identifier, out var file, out var tag);
		values[tag] = Convert.ToString(data, CultureInfo.InvariantCulture);
		File.WriteAllLines(file, values.Select(v => v.Key + "\t" + v.Value));
	}

	/// <summary>Throws when the file or the tag is not there.</summary>
	public static T Load<T>(string identifier)
	{
		var values = Read(identifier, out var file, out var tag);
		if (!values.TryGetValue(tag, out var value))
			throw new KeyNotFoundException("ES2: " + file + " holds no tag '" + tag + "'");
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier)
	{
		return Read(identifier, out _, out var tag).ContainsKey(tag);
	}

	static Dictionary<string, string> Read(string identifier, out string file, out string tag)
	{
		int at = identifier.IndexOf("?tag=", StringComparison.Ordinal);
		file = at < 0 ? identifier : identifier.Substring(0, at);
		tag = at < 0 ? "" : identifier.Substring(at + 5);
		var values = new Dictionary<string, string>();
		if (File.Exists(file))
			foreach (var line in File.ReadAllLines(file))
				values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		return values;
	}
}
