using UnityEngine;

public class WeaponViewShotgun : WeaponView
{
    #region Private Fields

    /// <summary>
    /// Animation played when starting the shell loading process. <br/>
    /// </summary>
    [SerializeField] 
    private AnimationClip _reloadStart;

    /// <summary>
    /// Animation played when ending the shell loading process. <br/>
    /// </summary>
    [SerializeField] 
    private AnimationClip _reloadEnd;
        
    /// <summary>
    /// Frame in the reload animation at which the shotgun shell is inserted. <br/>
    /// </summary>
    [Tooltip("The exact frame that the shell is loaded into the shotgun")]
    [SerializeField]
    private int _reloadFrame;
    #endregion
    #region Public Methods

    /// <summary>
    /// Start reloading if possible <br/>
    /// </summary>
    public override void StartReload()
    {
        //Ammo is full
        if (Inventory.Instance.IsAmmoFull())
        {
            return;
        }

        //Melee weapons have no ammo
        if (_weaponData.SlotType == WeaponSlot.Melee)
        {
            return;
        }

        //Don't reload during another reload process
        if (IsReloading == true)
        {
            return;
        }

        IsReloading = true;
        Inventory.Instance.IsScoped = true;
        PlayReloadAnimation();
    }
    
    #endregion
    
    #region Protected Methods
    
    /// <summary>
    /// Play the reload start, one reload per missing shell, then the reload end <br/>
    /// </summary>
    protected override void PlayReloadAnimation()
    {
        AnimationSource[_reloadStart.name].speed = 1f;
        // Speed makes one reload clip last ReloadTime seconds: a 1.5 s clip with ReloadTime 0.5
        // plays at speed 3.
        var reloadPingTime = AnimationSource[_reload.name].length / _weaponData.ReloadTime;
        AnimationSource.Play(_reloadStart.name);
        // Queues one reload clip per missing shell. With 8 per clip and 5 loaded, 3 clips play and
        // each fires InsertShell once.
        int shellsToLoad = _weaponData.AmmoCountPerClip - _weaponData.AmmoData.Clip;
        for (int i = 0; i < shellsToLoad; i++)
        {
            AnimationState _animState = AnimationSource.PlayQueued(_reload.name);
            _animState.speed = reloadPingTime;
        }
        AnimationSource.PlayQueued(_reloadEnd.name);
        AnimationSource.PlayQueued(_idle.name);
    }

    #endregion
    
    #region Private Methods

    /// <summary>
    /// Insert Shotgun shell <br/>
    /// The animator needs a event that calls this function
    /// </summary>
    private void InsertShell()
    {
        _weaponData.AmmoData.Reload(RoomFillMode.One);
        // The reload ends once the clip is full, normally on the last queued clip, or once the
        // reserve has no shell left to insert.
        if (_weaponData.AmmoData.Clip == _weaponData.AmmoCountPerClip || _weaponData.AmmoData.Reserve == 0)
        {
            IsReloading = false;
            Inventory.Instance.IsScoped = false;
        }
    }

    /// <summary>
    /// Append a function on the reload's 1st shell load frame <br/>
    /// </summary>
    private void AddInsertEvent()
    {
        Animation anim = GetComponent<Animation>();

        // The event is added only when the clip has no events at all, so repeated Init calls don't
        // make each clip insert several shells.
        if (anim.GetClip(_reload.name).events.Length == 0)
        {
            AnimationEvent insertShell = new AnimationEvent();

            // Must match the InsertShell method name, because the event calls the method by name.
            insertShell.functionName = "InsertShell";
            // Converts the frame to seconds at 30 fps, so frame 15 fires at 0.5 s.
            insertShell.time = this._reloadFrame / 30.0f;

            anim.GetClip(_reload.name).AddEvent(insertShell);
        }
    }
    #endregion

    #region Public Methods
    
    public override void Init(AudioSource audioSource)
    {
        base.Init(audioSource);
        AddInsertEvent();
    }
    #endregion
}
