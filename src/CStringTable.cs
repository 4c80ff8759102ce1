/*
 * Loads a comma-separated string table into a static dictionary and looks up texts by key. SetUp
 * clears the dictionary and reads the asset named "String", then Load parses it line by line: the
 * first line with a comma is skipped, the key is the text before the first comma, and one column
 * is picked by system language. A key that appears on several lines gets its texts joined in file
 * order. GetStrInfoText returns null for a null or unknown key, so SetUp must run before lookups
 * give results.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Text;

[Serializable]
public class CPStrInfo
{
    public string Key;
    public string Text;
}
public static class StrInfoTable
{
    /// <summary>
    /// Maps each key to its final text; all callers share it, and each SetUp clears and rebuilds
    /// it.
    /// </summary>
    static Dictionary<string, string> _DicStrTable = new Dictionary<string, string>();

    public static string GetStrInfoText(string key)
    {
        if (key == null)
            return null;

        string value = null;
        if (_DicStrTable.TryGetValue(key, out value) == false)
            return null;

        return value;
    }
    public static void SetUp()
    {
        _DicStrTable.Clear();

        TextAsset ta = AssetLoad.CSVLoad("String");

        TextReader textReader = new StringReader(ta.text);
        String text = textReader.ReadToEnd();

        Load(ta);
    }

    /// <summary>
    /// Inserts or overwrites, so the last value set for an id wins.
    /// </summary>
    static void Set(string id, string str)
    {
        if (_DicStrTable.ContainsKey(id))
        {
            _DicStrTable[id] = str;
            return;
        }

        _DicStrTable.Add(id, str);
    }

    static void Load(TextAsset ta)
    {
        if (ta == null)
            return;

        int iVal = 0;
        int i = 0;
        try
        {
            // The split drops empty lines, so i in the error log counts only non-empty lines.
            string[] lines = ta.text.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (i = 0; i < lines.Length; i++)
            {
                int ic = lines[i].IndexOf(','); int pos = 0;
                if (ic > 0)
                {
                    // The first line with a comma past position 0 is treated as a header and
                    // skipped; lines with no such comma are skipped as well and are not counted.
                    if (++iVal <= 1)
                        continue;

                    string skey = lines[i].Substring(pos, ic);
                    string val = lines[i].Substring(ic + 1, lines[i].Length - ic - 1);
                    val = val.Replace("\\n", "\n");
                    val = val.Replace("’", "'");
                    // Doubled quotes are first reduced to one, then every quote is removed, so no
                    // '"' survives this step; a '`' is turned into '"' later.
                    val = val.Replace("\"\"", "\"");
                    val = val.Replace("\"", string.Empty);

                    {
                        // Drops the second column: for the line "K1,x,Hi,Hello" val goes from
                        // "x,Hi,Hello" to "Hi,Hello".
                        int index = val.IndexOf(',');
                        val = val.Substring(index + 1, val.Length - index - 1);
                    }

                    // With no further comma, index1 is -1 and the Korean branch keeps the whole
                    // remaining text.
                    int index1 = val.IndexOf(',');
                    // Continuing the example, Korean keeps "Hi" and every other language keeps
                    // "Hello"; the Korean text ends at the next comma, while the other text keeps
                    // any later commas.
                    if (Application.systemLanguage == SystemLanguage.Korean)
                    {
                        if (index1 >= 0)
                            val = val.Substring(0, index1);
                        val = val.Replace(";", ","); //; -------> ,
                        val = val.Replace("`", "\""); //` --------->"
                    }
                    else
                    {
                        val = val.Substring(index1 + 1, val.Length - index1 - 1);
                        val = val.Replace(";", ",");
                        val = val.Replace("`", "\"");
                    }

                    // A repeated key appends the new text straight onto the stored one with no
                    // separator, so "Hi" followed by "There" gives "HiThere".
                    if (_DicStrTable.ContainsKey(skey))
                    {
                        string s;
                        _DicStrTable.TryGetValue(skey, out s);
                        string s1;
                        _DicStrTable.TryGetValue(skey, out s1);
                        int cnt = Regex.Matches(s, "\n").Count;

                        StringBuilder sb = new StringBuilder();
                        if (Application.systemLanguage == SystemLanguage.Korean)
                        {
                            sb.Append(s);
                        }
                        else
                        {
                            sb.Append(s1);
                        }
                        
                        sb.Append(val);
                        val = sb.ToString();
                    }

                    Set(skey, val);
                }
            }
        }
        catch (Exception e)
        {
            // Any exception stops the rest of the file, but the entries already set stay in the
            // dictionary.
            Debug.LogError("StringTable.Load> ERROR(" + i + ")!! " + e);
        }
    }
}
