/*
 * Samples GameNetworkManager's connected player count every CheckInterval seconds into a ring
 * buffer of CollectPingCount slots. When every slot meets PingLimit, it publishes a warning once
 * per streak and counts high rounds; a later low round after warnings publishes a recovery message
 * and resets. After more than WarnFor high rounds it publishes a DisconnectIn message and ends the
 * loop. Start and OnApplicationResume begin sampling unless tutorial or AI mode is active.
 */
using UnityEngine;
using System.Collections;

public class PingChecker : MonoBehaviour
{
	[SerializeField]
	private PingCheckerSettings _settings;
	private IEnumerator _corutine;
	
	private int[] pingCheck;
	private int allPingChecksNr;
	
	private int warningNr;
	/// <summary>
	/// Index of the next buffer slot to write.
	/// </summary>
	private int collectNr = 0;
	
	private bool isNetworkCheckingActive = true;
	private bool isWarnShowed = false;
	
	void OnDisable()
	{
		if (!PlayerPrefsStore.IsTutorialActive && !PlayerPrefsStore.IsAiModeActive)
		{
			isNetworkCheckingActive = false;
			if(_corutine != null)
			{
				StopCoroutine(_corutine);
			}
		}
	}
	
	public int CollectPingCount
	{
		get
		{
			return collectNr;
		}
		
		set
		{
			// Wraps the index so writes cycle through the buffer; with CollectPingCount 5, index 4
			// plus one becomes 0.
			if(value >= _settings.CollectPingCount || value < 0)
			{
				collectNr = 0;
			} else 
			{
				collectNr = value;
			}
		}
	}
	
	private int GetPing()
	{
		return GameNetworkManager.Instance.ConnectedPlayerCount;
	}
	
	private void Start()
	{
		StartChecking();
	}
	
	private void OnApplicationResume()
	{
		StartChecking();
	}
	
	private void StartChecking()
	{
		if (PlayerPrefsStore.IsTutorialActive || PlayerPrefsStore.IsAiModeActive)
			return;

		if(_settings == null)
		{
			Debug.LogError("No Ping Checker Settings is assigned!");
			return;
		}

		// The fresh buffer is zero-filled, and the write index is not reset here.
		pingCheck = new int[_settings.CollectPingCount];
		_corutine = CheckPingOnIntervalsCorutine();
		StartCoroutine(_corutine);
	}
	
	private IEnumerator CheckPingOnIntervalsCorutine()
	{
		while(isNetworkCheckingActive)
		{
			yield return new WaitForSeconds(_settings.CheckInterval);
						
			pingCheck[CollectPingCount] = GetPing();
			CollectPingCount = CollectPingCount + 1;
			
			allPingChecksNr = 0;
			for(int i = 0; i < pingCheck.Length; i++)
			{
				//Is ping high?
				if(pingCheck[i] >= _settings.PingLimit)
				{
					allPingChecksNr++;
				}
			}
			
			//There was uncomfortable ping in all ping checks.
			if(allPingChecksNr >= _settings.CollectPingCount)
			{
				// Keeps the warning to a single publish until a recovery clears the flag.
				if(!isWarnShowed)
				{
					//Send No signal warning
					MessageBus.Publish<Prototype>(Prototype.CreateDocument());
					isWarnShowed = true;
				}

				warningNr += 1;

			} else if(warningNr > 0) //Internet is OK, handle it.
			{
				MessageBus.Publish<Entity>(Entity.CreateSession());
				warningNr = 0;

				isWarnShowed = false;
			
			}
			
			//Should warning show up?			
			if(warningNr > _settings.WarnFor)
			{

				MessageBus.Publish<Measurement>(Measurement.FromSize(_settings.DisconnectIn));
			
				// Publishing once ends the loop.
				isNetworkCheckingActive = false;
			
			}
		}
	}
}
