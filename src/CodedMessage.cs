/// <summary>
/// Holds an integer code and a message string fixed by the constructor and exposes them through
/// many accessors, each of which returns one of the two fields unchanged. ToString and the virtual
/// Describe methods build text by concatenating the code, a fixed literal and the message, in that
/// order. They add no separator beyond what the literal itself contains. No method changes either
/// field, so every accessor returns the same values for the whole life of the object. Subclasses
/// can override ToString and the Describe methods, but not the plain accessors.
/// </summary>
public class CodedMessage
{
	/// <summary>
	/// Set once in the constructor; every int accessor returns it as is, so they differ only in
	/// name.
	/// </summary>
	private int code;

	/// <summary>
	/// May be null if the constructor receives null; string concatenation then treats it as empty,
	/// so ToString gives, for example, "5 : ".
	/// </summary>
	private string message;

	public int GetErrorCode()
	{
		return code;
	}

	/// <summary>
	/// Example: code 404 and message "Not found" give "404 : Not found"; a negative code keeps its
	/// sign, e.g. "-1 : x".
	/// </summary>
	public override string ToString()
	{
		return code + " : " + message;
	}

	public int GetStatusCode()
	{
		return code;
	}

	public int GetResultCode()
	{
		return code;
	}

	public int GetReturnCode()
	{
		return code;
	}

	public int GetFailureCode()
	{
		return code;
	}

	public string GetDescription()
	{
		return message;
	}

	public string GetLabel()
	{
		return message;
	}

	public int GetExitCode()
	{
		return code;
	}

	public int GetReplyCode()
	{
		return code;
	}

	/// <summary>
	/// The {0} and {1} are concatenated, not formatted, so they appear literally: code 3 and
	/// message "eu" give "3Server: {0}. Region: {1} eu".
	/// </summary>
	public virtual string DescribeServerRegion()
	{
		return code + "Server: {0}. Region: {1} " + message;
	}

	public int GetAckCode()
	{
		return code;
	}

	public int GetRawCode()
	{
		return code;
	}

	/// <summary>
	/// No space is inserted between the parts: code 2 and message "X" give "2Game ModeX".
	/// </summary>
	public virtual string DescribeGameMode()
	{
		return code + "Game Mode" + message;
	}

	public int GetCurrentCode()
	{
		return code;
	}

	public int GetLastCode()
	{
		return code;
	}

	public int GetPrimaryCode()
	{
		return code;
	}

	public int GetBaseCode()
	{
		return code;
	}

	public int GetNumericCode()
	{
		return code;
	}

	public virtual string DescribeMalformedRpc()
	{
		return code + "Malformed RPC; this should never occur. Content: " + message;
	}

	public virtual string DescribeResetFailure()
	{
		return code + "Cannot reset instance for " + message;
	}

	public int GetIntegerCode()
	{
		return code;
	}

	public string GetTitle()
	{
		return message;
	}

	public int GetCodeValue()
	{
		return code;
	}

	public virtual string DescribeQualitySettings()
	{
		return code + "_QualitySettings" + message;
	}

	public int GetCodeNumber()
	{
		return code;
	}

	public virtual string DescribeSharePhoto()
	{
		return code + "Share - Link Photo" + message;
	}

	public virtual string DescribeMetricaClass()
	{
		return code + "com.yandex.metrica.YandexMetrica" + message;
	}

	public string GetSubtitle()
	{
		return message;
	}

	public int GetCodeIndex()
	{
		return code;
	}

	public virtual string DescribeMaxPlayersError()
	{
		return code + "Can't set Room.MaxPlayers to: " + message;
	}

	public int GetCodeId()
	{
		return code;
	}

	public int GetCodeKey()
	{
		return code;
	}

	public virtual string DescribeShadowBishop()
	{
		return code + "Shadow Bishop" + message;
	}

	public int GetCodeToken()
	{
		return code;
	}

	public int GetCodeSeed()
	{
		return code;
	}

	public int GetCodeOffset()
	{
		return code;
	}

	public virtual string DescribePrimaryGenre()
	{
		return code + "primaryGenreId" + message;
	}

	public string GetCaption()
	{
		return message;
	}

	public int GetCodeLevel()
	{
		return code;
	}

	public virtual string DescribeGrenadeTag()
	{
		return code + "[GRENADE]" + message;
	}

	public string GetHeading()
	{
		return message;
	}

	public virtual string DescribeInterstitialReady()
	{
		return code + "isInterstitialReady" + message;
	}

	public virtual string DescribeUpperCenter()
	{
		return code + "UpperCenter" + message;
	}

	public string GetFootnote()
	{
		return message;
	}

	public string GetSummary()
	{
		return message;
	}

	public int GetCodeRetry()
	{
		return code;
	}

	public int GetCodeAttempt()
	{
		return code;
	}

	public int GetCodeBatch()
	{
		return code;
	}

	public int GetCodeGroup()
	{
		return code;
	}

	public int GetCodeSlot()
	{
		return code;
	}

	public int GetCodePool()
	{
		return code;
	}

	public int GetCodeQueue()
	{
		return code;
	}

	public virtual string DescribeRain()
	{
		return code + "rain" + message;
	}

	public int GetCodeRank()
	{
		return code;
	}

	public virtual string DescribeChangeNameCommand()
	{
		return code + "Command CmdChangePlayerName called on client." + message;
	}

	public int GetCodeTier()
	{
		return code;
	}

	public int GetCodeStage()
	{
		return code;
	}

	public string GetNote()
	{
		return message;
	}

	/// <summary>
	/// The literal is a single space, so code 8 and message "hello" give "8 hello", the same shape
	/// as ToString without the colon.
	/// </summary>
	public virtual string DescribeSpaceSeparator()
	{
		return code + " " + message;
	}

	public virtual string DescribePublicProfile()
	{
		return code + "public_profile" + message;
	}

	public int GetCodePhase()
	{
		return code;
	}

	public int GetCodeStep()
	{
		return code;
	}

	public string GetAlias()
	{
		return message;
	}

	public string GetNickname()
	{
		return message;
	}

	public int GetCodeCount()
	{
		return code;
	}

	public int GetCodeTotal()
	{
		return code;
	}

	public string GetDisplayName()
	{
		return message;
	}

	public string GetFullName()
	{
		return message;
	}

	public virtual string DescribeNewMasterRound()
	{
		return code + "The new master starts a new round, cause we didn't start yet." + message;
	}

	/// <summary>
	/// The only place either field is assigned; both are private, so the values passed here are
	/// what every accessor and Describe method reports.
	/// </summary>
	public CodedMessage(int code, string message)
	{
		this.code = code;
		this.message = message;
	}

	public string GetRemark()
	{
		return message;
	}

	/// <summary>
	/// The markup tags in the literal are copied into the result unchanged; nothing here renders or
	/// strips them.
	/// </summary>
	public virtual string DescribeCounterAnchorError()
	{
		return code + "<b>[AFPSCounter]:</b> Unknown label anchor!" + message;
	}

	public int GetCodeSum()
	{
		return code;
	}

	public int GetCodeMark()
	{
		return code;
	}

	public virtual string DescribeRewardedAvailable()
	{
		return code + "isRewardedVideoAvailable" + message;
	}

	public string GetComment()
	{
		return message;
	}

	public int GetCodeAngle()
	{
		return code;
	}

	public int GetCodeTag()
	{
		return code;
	}

	public string GetAnnotation()
	{
		return message;
	}

	public virtual string DescribeManimal()
	{
		return code + "Manimal" + message;
	}

	public virtual string DescribeSidewalkEnforcer()
	{
		return code + "Sidewalk Enforcer" + message;
	}

	public virtual string DescribeTwixBond()
	{
		return code + "Twix Bond" + message;
	}

	public int GetCodeFlag()
	{
		return code;
	}

	public string GetHint()
	{
		return message;
	}

	public int GetCodeSign()
	{
		return code;
	}

	public string GetTooltip()
	{
		return message;
	}

	public string GetCaptionText()
	{
		return message;
	}

	public virtual string DescribeMouseX()
	{
		return code + "Mouse X" + message;
	}

	public virtual string DescribeReconnectError()
	{
		return code + "ReconnectToMaster() with AuthValues == null is not correct!" + message;
	}

	public string GetBody()
	{
		return message;
	}

	public int GetCodeShift()
	{
		return code;
	}

	public virtual string DescribeUnstoppable()
	{
		return code + "Unstoppable" + message;
	}

	public int GetCodeScore()
	{
		return code;
	}

	public int GetCodeWeight()
	{
		return code;
	}

	public int GetCodeSize()
	{
		return code;
	}

	public int GetCodeLength()
	{
		return code;
	}

	public string GetContent()
	{
		return message;
	}

	/// <summary>
	/// The literal starts with a comma and a space, so code 1 and message "ab" give "1, our prefix
	/// is ab".
	/// </summary>
	public virtual string DescribePrefixNote()
	{
		return code + ", our prefix is " + message;
	}

	public int GetCodeWidth()
	{
		return code;
	}

	public virtual string DescribeContentIdKey()
	{
		return code + "fb_content_id" + message;
	}

	public int GetCodeHeight()
	{
		return code;
	}

	public int GetCodeDepth()
	{
		return code;
	}

	public virtual string DescribeTeamKey()
	{
		return code + "team" + message;
	}

	public int GetCodeRadius()
	{
		return code;
	}

	public string GetPayload()
	{
		return message;
	}

	public virtual string DescribeTagFormat()
	{
		return code + "PGCIKICKDGB" + message;
	}

	public virtual string DescribeBlurTexture()
	{
		return code + "_BlurTexture" + message;
	}

	public virtual string DescribeChromaHistory()
	{
		return code + "_History1ChromaTex" + message;
	}

	public int GetCodeSpeed()
	{
		return code;
	}

	public int GetCodeDelay()
	{
		return code;
	}

	public string GetValueText()
	{
		return message;
	}

	public string GetRawText()
	{
		return message;
	}

	public int GetCodeTimeout()
	{
		return code;
	}

	public string GetMessageText()
	{
		return message;
	}

	public string GetDetailText()
	{
		return message;
	}

	/// <summary>
	/// Overriding this or any other Describe method in a subclass changes only that method's text;
	/// ToString and the accessors still read the same two fields.
	/// </summary>
	public virtual string DescribeDirectUseWarning()
	{
		return code + "Avoid using this directly. Thanks." + message;
	}

	public virtual string DescribeShowInterstitial()
	{
		return code + "showInterstitial" + message;
	}
}
