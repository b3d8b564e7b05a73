using UnityEngine;

public class InGameDollarManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton: Awake assigns it, and the getter falls back to a scene search if Instance
	/// is read before that.
	/// </summary>
	private static InGameDollarManager _instance;
	private int _Dollar;
	/// <summary>
	/// Reward amounts and the currency cap; Init must run before any AddDollar call.
	/// </summary>
	private DollarData m_dollarData;

	public static InGameDollarManager Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<InGameDollarManager> ();
			}
			return _instance;
		}
	}

	void Awake(){
		_instance = this;
	}

	public void Init(DollarData _data){
		m_dollarData = _data;
	}

	/// <summary>
	/// Credits only when the given team equals the local player's team; other teams' events are
	/// ignored.
	/// </summary>
	public void AddDollar(DollarReason _type , TeamSide _id){
		if (_id == PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue){
			AddDollar (_type);
		}
	}

	public void AddDollar(DollarReason _type){
		int tmp = _Dollar;
		switch (_type) {
		case DollarReason.KillPlayer:
			_Dollar += m_dollarData.KillPlayerReward;
			break;
		case DollarReason.WinRound:
			_Dollar += m_dollarData.WinRoundReward;
			break;
		case DollarReason.LoseRound:
			_Dollar += m_dollarData.LoseRoundReward;
			break;
		case DollarReason.Plant:
			_Dollar += m_dollarData.PlantBombReward;
			break;
		case DollarReason.Defuse:
			_Dollar += m_dollarData.DefuseBombReward;
			break;
		case DollarReason.FirstRound:
			_Dollar += m_dollarData.RoundStartReward;
			break;
		}
		// tmp is the raw change, taken before clamping: balance 900, reward 300, MaxCurrency 1000
		// gives tmp 300 and balance 1000.
		tmp = Mathf.Abs (tmp - _Dollar);
		_Dollar = Mathf.Clamp (_Dollar, 0, m_dollarData.MaxCurrency);
		MessageBus.Publish<Placement> (Placement.CreatePlacementDefault(_Dollar,tmp, false));
	}

	public void DeductDollar(WeaponData _weapon){
		// Deducts and publishes only in currency game modes when the balance covers the price.
		if (InGameController.Instance.CurrentGameMode.BuyWeaponsWithCurrency && _Dollar >= _weapon.Price) {
			_Dollar -= _weapon.Price;
			MessageBus.Publish<Placement> (Placement.CreatePlacementDefault(_Dollar,_weapon.Price, true));
		}
	}
	public bool AttemptToBuy(WeaponData _weapon){
		// Without currency mode CanBuy is true, so the weapon is published with nothing deducted.
		if (CanBuy (_weapon)) {
			DeductDollar (_weapon);
			MessageBus.Publish<WeaponWrapper> (WeaponWrapper.WrapWeapon30(_weapon));
			return true;
		}
		else
			return false;
	}

	public bool CanBuy(WeaponData _weapon){
		if (InGameController.Instance.CurrentGameMode.BuyWeaponsWithCurrency)
			return _Dollar >= _weapon.Price;
		else
			return true;
	}

	public int DollarBalance{
		get{ return _Dollar;}
	}
	public void ResetDollar(){
		_Dollar = 0;
		Debug.Log ("Reset Dollar");
		// Publishes a zero change so listeners see the reset balance.
		MessageBus.Publish<Placement> (Placement.CreatePlacementDefault (_Dollar, 0, true));
	}
}
