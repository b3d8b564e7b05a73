/*
 * Records a piece of text with a starting int, a TeamSide kind and a special flag, all set once by
 * the constructor. The properties and accessor methods each return one readonly field unchanged;
 * start is exposed only through Start.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public struct Token
{
	private readonly string text;

	private readonly int start;

	private readonly TeamSide kind;

	private readonly bool isSpecial;

	public string Text => text;

	public int Start => start;

	public TeamSide Kind => kind;

	public bool IsSpecial => isSpecial;

	public bool HasSpecialFlag()
	{
		return isSpecial;
	}

	public string TokenText()
	{
		return text;
	}

	public TeamSide TokenKindValue()
	{
		return kind;
	}

	public TeamSide KindCopy()
	{
		return kind;
	}

	public string TextCopy()
	{
		return text;
	}

	public TeamSide KindView()
	{
		return kind;
	}

	public string TextView()
	{
		return text;
	}

	/// <summary>
	/// Values are stored as given, so null text or a negative start pass through unchecked.
	/// </summary>
	public Token(string text, int start, TeamSide kind, bool isSpecial)
	{
		this.text = text;
		this.start = start;
		this.kind = kind;
		this.isSpecial = isSpecial;
	}

	public string TextSource()
	{
		return text;
	}

	public bool SpecialFlag()
	{
		return isSpecial;
	}

	public bool SpecialState()
	{
		return isSpecial;
	}

	public TeamSide KindSource()
	{
		return kind;
	}

	public bool SpecialMark()
	{
		return isSpecial;
	}
}
