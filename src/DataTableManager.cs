/*
 * Reads the game's tab-separated tables from Resources/Data once, on the first request for any of
 * them. It serves each table as an array of Row indexed by each line's ID, plus a map from text ID
 * to string. ReadTable splits a file into column-name-to-cell maps, and ReadRows copies each cell
 * by reflection into the Row field of the same name, converting it with the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class DataTableManager : Singleton<DataTableManager>
{
	// One row of a table; a column missing from a file stays 0.
	public class Row
	{
		public int ITEM_NAME_INT;
		public int ITEM_TP;
		public int ITEM_LP;
		public int ITEM_DAMAGE;
		public float ITEM_FIRERATE;
		public int ITEM_BUYPRICE;
		public int ITEM_UPGRADEPRICE;
		public int ITEM_UNLOCK_INDEX;
		public int ITEM_UNLOCK_VALUE;
		public int ITEM_STAR;
		public int ITEM_SP_INDEX;
		public int ITEM_SP_VAL;
		public float ITEM_SP_COLDTIME;
	}

	Row[] turret, fship, mship, item;
	Dictionary<int, string> language;

	public Row[] refTurret { get { Load(); return turret; } }
	public Row[] refFship { get { Load(); return fship; } }
	public Row[] refMship { get { Load(); return mship; } }
	public Row[] refItem { get { Load(); return item; } }

	public string GetLanguageData(int id)
	{
		Load();
		// An ID missing from the language table throws KeyNotFoundException.
		return language[id];
	}

	public string Get_Name_textData(int id)
	{
		return GetLanguageData(id);
	}

	// The tables are read once, on first use.
	void Load()
	{
		// language is assigned only after the four row tables are read, so it serves as the loaded
		// flag.
		if (language != null)
			return;
		turret = ReadRows("turret");
		fship = ReadRows("fship");
		mship = ReadRows("mship");
		item = ReadRows("item");
		language = new Dictionary<int, string>();
		foreach (Dictionary<string, string> line in ReadTable("language"))
			language[int.Parse(line["ID"])] = line["TEXT"];
	}

	Row[] ReadRows(string file)
	{
		List<Dictionary<string, string>> lines = ReadTable(file);
		// One slot per line, so IDs must run from 0 to count-1: an ID at or past the count throws,
		// and a gap leaves a null slot.
		Row[] rows = new Row[lines.Count];
		foreach (Dictionary<string, string> line in lines)
		{
			Row row = new Row();
			foreach (KeyValuePair<string, string> cell in line)
			{
				// Columns with no matching field, ID among them, are skipped; a cell "1.5" under
				// ITEM_FIRERATE becomes the float 1.5 whatever the device locale.
				System.Reflection.FieldInfo field = typeof(Row).GetField(cell.Key);
				if (field != null)
					field.SetValue(row, System.Convert.ChangeType(cell.Value, field.FieldType, CultureInfo.InvariantCulture));
			}
			rows[int.Parse(line["ID"])] = row;
		}
		return rows;
	}

	// Tab-separated, the first line names the columns.
	List<Dictionary<string, string>> ReadTable(string file)
	{
		string[] lines = Resources.Load<TextAsset>("Data/" + file).text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split('\t');
		List<Dictionary<string, string>> table = new List<Dictionary<string, string>>();
		for (int i = 1; i < lines.Length; i++)
		{
			// Blank lines, such as the one a trailing newline leaves, are skipped.
			if (lines[i].Length == 0)
				continue;
			string[] cells = lines[i].Split('\t');
			Dictionary<string, string> line = new Dictionary<string, string>();
			// A line with fewer cells than the header throws IndexOutOfRangeException; extra cells
			// are ignored.
			for (int c = 0; c < header.Length; c++)
				line[header[c]] = cells[c];
			table.Add(line);
		}
		return table;
	}
}
