/*
 * Parses a UTF-8 byte buffer of "key=value" lines into a dictionary of strings or of floats. Both
 * dictionary readers pull lines from ReadLine and share one read position, so a second read on the
 * same instance starts where the first stopped.
 */
using UnityEngine;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

// is not allowed to be added to objects since Level object is not prefab
public class DictionaryReader {
	byte [] mBuffer;
	int mOffset = 0;
	
	public DictionaryReader (byte [] bytes) { mBuffer = bytes; }
	public DictionaryReader (TextAsset asset) { mBuffer = asset.bytes; }
	
	public bool canRead { get { return (mBuffer != null && mOffset < mBuffer.Length); } }
	
	static string ReadLine (byte[] buffer, int start, int count) {
		return Encoding.UTF8.GetString (buffer, start, count);
	}
	
	public string ReadLine () {
		int max = mBuffer.Length;
		while (mOffset < max && mBuffer[mOffset] < 32) mOffset++;
		int end = mOffset;
		
		if (end < max) {
			for (; end < max; ++end)
			{
				int val = mBuffer[end];
				if (val == '\n' || val == '\r') break;
			}
			string line = ReadLine (mBuffer, mOffset, end - mOffset);
			mOffset = end + 1;
			return line;
		}
		
		mOffset = max;
		return null;
	}

	public Dictionary<string, string> ReadDictionary () 
	{
		var dict = new Dictionary<string, string>();
		char[] separator = new char [] { '=' };

		while (canRead)
		{
			string line = ReadLine();
			if (line == null) break;
			if (line.StartsWith ("//")) continue;

			// Splits only at the first '=': "a=b=c" gives key "a" and value "b=c", while "key=" or
			// "=val" yield one part and are skipped.
			string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);

			if (split.Length == 2)
			{
				string key = split[0].Trim();
				string val = split[1].Trim().Replace("\\n", "\n");
				// A repeated key keeps its last value.
				dict[key] = val;
			}
		}
		return dict;
	}
	
	public Dictionary<string, float> ReadDictionaryFloat () 
	{
		var dict = new Dictionary<string, float>();
		char[] separator = new char [] { '=' };
		
		while (canRead)
		{
			string line = ReadLine();
			
			if (line == null) break;
			if (line.StartsWith ("//")) continue;
			
			string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);
			
			if (split.Length == 2)
			{
				string key = split[0].Trim();
				string val = split[1].Trim().Replace("\\n", "\n");

				float floatValue;
				// Values that fail to parse are left out rather than stored as zero.
				if (float.TryParse (val, NumberStyles.Any, CultureInfo.InvariantCulture, out floatValue)) {
					dict[key] = floatValue;
				}
			}
		}
		return dict;
	}	
}
