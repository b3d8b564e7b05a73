/*
 * Turns typed user fields into a string-keyed property map, leaving out fields still at their
 * "unset" defaults, then merges in free-form entries. Every Add method writes into the same
 * ExtraEntries dictionary.
 */
using System.Collections.Generic;
using System.Linq;

public class ParameterBuilder
{
	public int FirstInt;

	public string FirstText;

	public int SecondInt;

	public int ThirdInt;

	public long LongValue;

	public double DoubleValue;

	public string SecondText;

	public Dictionary<string, string> ExtraEntries;

	public void AddField(string key, string value)
	{
		// Dictionary.Add throws ArgumentException if the key was already added through any of
		// these methods, since they all share ExtraEntries.
		ExtraEntries.Add(key, value);
	}

	public void AddPair(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public Dictionary<string, string> BuildUserProperties()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		// -1 means unset here, matching the constructor default; FirstInt = 30 yields "age" =
		// "30".
		if (FirstInt != -1)
		{
			dictionary.Add("age", string.Empty + FirstInt);
		}
		if (!string.IsNullOrEmpty(FirstText))
		{
			dictionary.Add("gender", FirstText);
		}
		if (SecondInt != -1)
		{
			dictionary.Add("level", string.Empty + SecondInt);
		}
		// Only 0 or 1 is emitted; the default -1 and values such as 2 are dropped.
		if (ThirdInt > -1 && ThirdInt < 2)
		{
			dictionary.Add("isPaying", string.Empty + ThirdInt);
		}
		if (LongValue != -1)
		{
			dictionary.Add("userCreationDate", string.Empty + LongValue);
		}
		if (!string.IsNullOrEmpty(SecondText))
		{
			dictionary.Add("segmentName", SecondText);
		}
		// The 0.0 default and negative values are omitted.
		if (DoubleValue > 0.0)
		{
			dictionary.Add("iapt", string.Empty + DoubleValue);
		}
		// Built-in entries come before ExtraEntries, so for a shared key such as "age", First()
		// keeps the built-in value.
		return dictionary.Concat(ExtraEntries).GroupBy(delegate(KeyValuePair<string, string> pair)
		{
			return pair.Key;
		}).ToDictionary(delegate(IGrouping<string, KeyValuePair<string, string>> group)
		{
			return group.Key;
		}, (IGrouping<string, KeyValuePair<string, string>> group) => group.First().Value);
	}

	public void AddData(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public void AddOption(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public void AddParameter(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public void AddCustomEntry(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public void AddPropertyEntry(string key, string value)
	{
		ExtraEntries.Add(key, value);
	}

	public ParameterBuilder()
	{
		ExtraEntries = new Dictionary<string, string>();
		FirstInt = -1;
		SecondInt = -1;
		ThirdInt = -1;
		LongValue = -1L;
		DoubleValue = 0.0;
	}
}
