/*
 * Holds one Token in an EventBase-derived node rented from ObjectPool<TokenNode>. Each static
 * factory rents a node, sends the token through a private Apply or Init method that, directly or
 * through one more setter, assigns CurrentToken, then returns the node; since every chain ends in
 * the same assignment, the factories differ only in the path taken. The public getters return
 * CurrentToken as a struct copy, so the node's token is written only inside this class.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TokenNode : EventBase
{
	public Token CurrentToken { get; private set; }

	/// <summary>
	/// Ends in UpdateToken; CreateFromAssign, CreateAssigned and CreateDirect all route through
	/// here.
	/// </summary>
	private void ApplyUpdatedToken(Token token)
	{
		UpdateToken(token);
	}

	public static TokenNode CreateFromToken(Token token)
	{
		// The rented instance has CurrentToken overwritten before it is returned, so whatever
		// token the object held is replaced.
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyToken(token);
		return node;
	}

	public static TokenNode CreateWithToken(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyStoredToken(token);
		return node;
	}

	public static TokenNode CreateBound(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyWrittenToken(token);
		return node;
	}

	/// <summary>
	/// Returns the token by value; the copy's Text still refers to the same string instance, which
	/// cannot be modified.
	/// </summary>
	public Token PeekToken()
	{
		return CurrentToken;
	}

	public Token ReadToken()
	{
		return CurrentToken;
	}

	public Token TokenCopy()
	{
		return CurrentToken;
	}

	public static TokenNode CreateNamed(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyToken(token);
		return node;
	}

	public Token TokenOrigin()
	{
		return CurrentToken;
	}

	public static TokenNode CreateTagged(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyAssignedToken(token);
		return node;
	}

	public Token TokenView()
	{
		return CurrentToken;
	}

	public static TokenNode CreateIndexed(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyPutToken(token);
		return node;
	}

	public Token TokenCache()
	{
		return CurrentToken;
	}

	public static TokenNode CreateCloned(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyClonedToken(token);
		return node;
	}

	public Token TokenBuffer()
	{
		return CurrentToken;
	}

	public static TokenNode CreateInstance(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.InitToken(token);
		return node;
	}

	public Token TokenHolder()
	{
		return CurrentToken;
	}

	public Token TokenRef()
	{
		return CurrentToken;
	}

	public static TokenNode CreateFromAssign(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyUpdatedToken(token);
		return node;
	}

	public static TokenNode CreateLinked(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyLinkedToken(token);
		return node;
	}

	/// <summary>
	/// Shares WriteToken with ApplyWrittenToken; only CreateDispatched calls it.
	/// </summary>
	private void ApplyDispatchedToken(Token token)
	{
		WriteToken(token);
	}

	/// <summary>
	/// Used by CreateBound and CreateBoundCopy, which therefore build identical nodes.
	/// </summary>
	private void ApplyWrittenToken(Token token)
	{
		WriteToken(token);
	}

	private void UpdateToken(Token value)
	{
		CurrentToken = value;
	}

	/// <summary>
	/// Ends in AssignTokenValue and is reached only from CreateTagged.
	/// </summary>
	private void ApplyAssignedToken(Token token)
	{
		AssignTokenValue(token);
	}

	public Token TokenState()
	{
		return CurrentToken;
	}

	/// <summary>
	/// Ends in StoreToken; CreateWithToken is its only caller.
	/// </summary>
	private void ApplyStoredToken(Token token)
	{
		StoreToken(token);
	}

	private void StoreToken(Token value)
	{
		CurrentToken = value;
	}

	/// <summary>
	/// Makes no separate copy beyond the struct already being passed by value; it writes through
	/// PutToken exactly as ApplyPutToken does, and CreateCloned is its caller.
	/// </summary>
	private void ApplyClonedToken(Token token)
	{
		PutToken(token);
	}

	/// <summary>
	/// Assigns directly; CreateInstance and CreateInitialized both use it.
	/// </summary>
	private void InitToken(Token token)
	{
		this.CurrentToken = token;
	}

	public Token TokenSource()
	{
		return CurrentToken;
	}

	private void PutToken(Token value)
	{
		CurrentToken = value;
	}

	public Token TokenSnapshot()
	{
		return CurrentToken;
	}

	private void AssignTokenValue(Token value)
	{
		CurrentToken = value;
	}

	private void WriteToken(Token value)
	{
		CurrentToken = value;
	}

	/// <summary>
	/// Same setter as ApplyToken; CreateLinked calls this one, while CreateFromToken and
	/// CreateNamed call the other.
	/// </summary>
	private void ApplyLinkedToken(Token token)
	{
		SetTokenValue(token);
	}

	private void ApplyToken(Token token)
	{
		SetTokenValue(token);
	}

	public static TokenNode CreateAssigned(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyUpdatedToken(token);
		return node;
	}

	/// <summary>
	/// Reached from CreateIndexed and ends in PutToken.
	/// </summary>
	private void ApplyPutToken(Token token)
	{
		PutToken(token);
	}

	public Token TokenLookup()
	{
		return CurrentToken;
	}

	public static TokenNode CreateBoundCopy(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyWrittenToken(token);
		return node;
	}

	public static TokenNode CreateWithProperty(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.InitTokenProperty(token);
		return node;
	}

	public Token TokenIndex()
	{
		return CurrentToken;
	}

	public Token TokenSlot()
	{
		return CurrentToken;
	}

	public static TokenNode CreateInitialized(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.InitToken(token);
		return node;
	}

	public Token TokenMark()
	{
		return CurrentToken;
	}

	public Token TokenAnchor()
	{
		return CurrentToken;
	}

	public Token TokenMarker()
	{
		return CurrentToken;
	}

	/// <summary>
	/// Same direct assignment as InitToken, used only by CreateWithProperty.
	/// </summary>
	private void InitTokenProperty(Token token)
	{
		this.CurrentToken = token;
	}

	public Token TokenReference()
	{
		return CurrentToken;
	}

	public Token TokenWrapper()
	{
		return CurrentToken;
	}

	public static TokenNode CreateDirect(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyUpdatedToken(token);
		return node;
	}

	public static TokenNode CreateDispatched(Token token)
	{
		TokenNode node = ObjectPool<TokenNode>.Rent();
		node.ApplyDispatchedToken(token);
		return node;
	}

	private void SetTokenValue(Token value)
	{
		CurrentToken = value;
	}

	public Token TokenAccess()
	{
		return CurrentToken;
	}
}
