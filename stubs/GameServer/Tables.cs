// Stand-in for the game's auth and session servers: the game's own design tables (Resources/XMLData/*.txt, the files
// the client loads), read so that the stand-in's answers agree with what the client shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
	static class Tables
	{
		static readonly Dictionary<string, XElement> roots = new Dictionary<string, XElement>();
		static readonly Dictionary<string, Dictionary<ushort, XElement>> rows = new Dictionary<string, Dictionary<ushort, XElement>>();

		// The whole file, e.g. Root("GuildBattleConstData").
		public static XElement Root(string file)
		{
			lock (roots)
			{
				if (!roots.TryGetValue(file, out var x))
					roots[file] = x = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "XMLData", file + ".txt"));
				return x;
			}
		}

		// The rows of a template table by their key: Rows("ItemTemplate")[1001].
		public static Dictionary<ushort, XElement> Rows(string file)
		{
			lock (rows)
			{
				if (!rows.TryGetValue(file, out var d))
					rows[file] = d = Root(file).Descendants("item").ToDictionary(i => ushort.Parse(i.Element("key").Value), i => i.Element("value").Elements().First());
				return d;
			}
		}

		// A row by its key, or null.
		public static XElement Row(string file, ushort key) => Rows(file).GetValueOrDefault(key);

		// A numeric field of a row; 0 where the row or the field is missing, as the client's readers leave it.
		public static long Num(this XElement row, string field) =>
			row?.Element(field) is XElement e && double.TryParse(e.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) ? (long)v : 0;

		// The numbers of an array field (e.g. ItemTemplate m_wData), in order.
		public static long[] Nums(this XElement row, string field) =>
			row?.Element(field)?.Elements().Select(e => long.Parse(e.Value)).ToArray() ?? Array.Empty<long>();
	}
}
