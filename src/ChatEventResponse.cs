/*
 * Unpacks a Photon OperationResponse into four read-only values (sender, code, channel and
 * payload) once, in the constructor, and then serves them unchanged. Every accessor below just
 * returns one of those stored values, so getters of the same kind are interchangeable.
 * ToDebugString joins all four into one line of text.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon;

public class ChatEventResponse
{
	public ChatEventResponse(OperationResponse operationResponse)
	{
		object obj;
		// TryGetValue resets obj to null when a key is absent, so reusing obj across lookups never
		// carries an earlier value forward; a missing key leaves Sender null.
		operationResponse.Parameters.TryGetValue(209, out obj);
		this.Sender = (obj as string);
		operationResponse.Parameters.TryGetValue(207, out obj);
		int code;
		// A missing entry becomes -1. No byte (0 to 255) can produce that value, so -1 marks an
		// absent code.
		if (obj != null)
		{
			// Unboxing needs a boxed byte exactly; any other boxed type throws
			// InvalidCastException, whereas the as casts around it yield null instead.
			code = (byte)obj;
		}
		else
		{
			code = -1;
		}
		this.Code = code;
		operationResponse.Parameters.TryGetValue(208, out obj);
		// Payload is null when the entry is missing or is not a Dictionary<string, object>.
		this.Payload = (obj as Dictionary<string, object>);
		operationResponse.Parameters.TryGetValue(206, out obj);
		this.Channel = (obj as string);
	}

	public string Sender { get; private set; }

	public int Code { get; private set; }

	public string Channel { get; private set; }

	public Dictionary<string, object> Payload { get; private set; }

	public Dictionary<string, object> GetDataMap()
	{
		return this.Payload;
	}

	public string GetSenderNameA()
	{
		return this.Sender;
	}

	public string GetChannelA()
	{
		return this.Channel;
	}

	public string GetSenderNameB()
	{
		return this.Sender;
	}

	public string GetSenderNameC()
	{
		return this.Sender;
	}

	public string GetChannelB()
	{
		return this.Channel;
	}

	/// <summary>
	/// Returns the stored dictionary itself, so changes the caller makes are seen through Payload
	/// and every other data getter.
	/// </summary>
	public Dictionary<string, object> GetDataCopy()
	{
		return this.Payload;
	}

	public string GetChannelC()
	{
		return this.Channel;
	}

	public Dictionary<string, object> GetDataTable()
	{
		return this.Payload;
	}

	public int GetCodeA()
	{
		return this.Code;
	}

	public string GetSenderNameD()
	{
		return this.Sender;
	}

	public string GetChannelD()
	{
		return this.Channel;
	}

	public int GetCodeB()
	{
		return this.Code;
	}

	public Dictionary<string, object> GetDataDictionary()
	{
		return this.Payload;
	}

	public string GetChannelE()
	{
		return this.Channel;
	}

	public string GetSenderNameE()
	{
		return this.Sender;
	}

	public int GetCodeC()
	{
		return this.Code;
	}

	public string GetChannelF()
	{
		return this.Channel;
	}

	public string GetSenderNameF()
	{
		return this.Sender;
	}

	public string GetSenderNameG()
	{
		return this.Sender;
	}

	public int GetCodeD()
	{
		return this.Code;
	}

	public string GetChannelG()
	{
		return this.Channel;
	}

	public Dictionary<string, object> GetDataLookup()
	{
		return this.Payload;
	}

	public Dictionary<string, object> GetDataEntries()
	{
		return this.Payload;
	}

	public Dictionary<string, object> GetDataStore()
	{
		return this.Payload;
	}

	public string GetSenderNameI()
	{
		return this.Sender;
	}

	public int GetCodeE()
	{
		return this.Code;
	}

	public Dictionary<string, object> GetDataValues()
	{
		return this.Payload;
	}

	public Dictionary<string, object> GetDataCache()
	{
		return this.Payload;
	}

	public Dictionary<string, object> GetDataBag()
	{
		return this.Payload;
	}

	public int GetCodeF()
	{
		return this.Code;
	}

	public string GetSenderNameH()
	{
		return this.Sender;
	}

	public Dictionary<string, object> GetDataRecords()
	{
		return this.Payload;
	}

	public Dictionary<string, object> GetDataIndex()
	{
		return this.Payload;
	}

	public string GetChannelI()
	{
		return this.Channel;
	}

	public int GetCodeG()
	{
		return this.Code;
	}

	public Dictionary<string, object> GetDataPairs()
	{
		return this.Payload;
	}

	public string GetChannelH()
	{
		return this.Channel;
	}

	public string ToDebugString()
	{
		// The indices reorder the arguments to give Sender, Code, the payload text, then Channel
		// in quotes. For example, sender "s", code 3 and channel "c" give s=3: followed by the
		// payload text and "c".
		return string.Format("{0}={2}: {1} \"{3}\"", new object[]
		{
			this.Sender,
			SupportClass.DictionaryToString(this.Payload),
			this.Code,
			this.Channel
		});
	}

	public int GetCodeH()
	{
		return this.Code;
	}

	public string GetChannelJ()
	{
		return this.Channel;
	}

	public string GetChannelK()
	{
		return this.Channel;
	}

	public string GetSenderNameJ()
	{
		return this.Sender;
	}
}
