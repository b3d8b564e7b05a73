/*
 * Tracks a weapon's ammunition as two counters, rounds loaded in the clip and rounds held in
 * reserve, each with a capacity fixed at construction, plus an auto-reload flag set only by the
 * constructor. Reload methods move rounds from reserve into clip, either topping the clip up at
 * once or adding a single round, and publish a SourceHolder built from this instance on
 * MessageBus. ConsumeClip and the Decrement methods remove one loaded round without going below
 * zero, and the refill and reset methods restore both counters to capacity. The many getters and
 * numbered private setters all read or write the same three fields.
 */
using  UnityEngine;

public class AmmoMagazine
{
    /// <summary>
    /// Written only through the AutoReload setter, and only the constructor calls that setter, so
    /// the flag is fixed for the object's lifetime. The GetAutoReload* and IsAutoReload* methods
    /// all return it unchanged.
    /// </summary>
    private bool autoReload;

    /// <summary>
    /// Rounds currently loaded. The Clip property, the GetClip* getters and SetClip01 to SetClip07
    /// all touch this one field, so they are interchangeable.
    /// </summary>
    private int clip;

    /// <summary>
    /// Set once in the constructor. It is the fill target for refills and the upper bound in
    /// ConsumeClip's clamp and in the reload methods' room checks.
    /// </summary>
    private readonly int clipCapacity;

    /// <summary>
    /// Rounds held back for reloading. Reload methods subtract the rounds they move into clip from
    /// this field, and refills overwrite it with reserveCapacity.
    /// </summary>
    private int reserve;

    /// <summary>
    /// Fill target that the refill and reset methods copy into reserve.
    /// </summary>
    private readonly int reserveCapacity;

    /// <summary>
    /// Puts both counters back to capacity whatever their current values, and publishes no message,
    /// unlike the reload methods.
    /// </summary>
    public void RestoreAmmo()
    {
        this.SetClip01(this.clipCapacity);
        this.SetReserve02(this.reserveCapacity);
    }

    private void SetReserve01(int value)
    {
        this.reserve = value;
    }

    /// <summary>
    /// Removes one loaded round and publishes nothing.
    /// </summary>
    public void ConsumeClip()
    {
        this.Clip--;
        // Clamping after the decrement keeps clip within 0..clipCapacity. With clip 0 the
        // decrement gives -1 and the clamp returns it to 0, so firing an empty clip changes
        // nothing.
        this.Clip = Mathf.Clamp(this.Clip, 0, this.clipCapacity);
    }

    /// <summary>
    /// Full mode tops the clip up in one step. One mode adds a single round, so repeated calls fill
    /// the clip one round at a time.
    /// </summary>
    public void Reload(RoomFillMode mode = RoomFillMode.Full)
    {
        switch (mode)
        {
            case RoomFillMode.Full:
            {
                // Rounds needed to fill the clip. With clipCapacity 30 and clip 12, this is 18.
                int num = this.clipCapacity - this.Clip;
                // There is enough reserve to fill completely. Continuing the example, reserve 50
                // leaves the clip at 30 and reserve at 32. With a full clip num is 0, so a
                // non-negative reserve leaves the counts as they are, but the message is still
                // published.
                if (this.Reserve >= num)
                {
                    this.Clip = this.clipCapacity;
                    this.Reserve -= num;
                    // Notifies MessageBus subscribers with a SourceHolder built from this
                    // magazine. Returning here keeps the short-reserve branch below from running.
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource11(this));
                    return;
                }
                this.Clip = this.Reserve;
                this.Reserve = 0;
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource11(this));
                break;
                
            }
            case RoomFillMode.One:
            {
                // Adds a round only when the clip has room and reserve is non-empty. For example,
                // clip 29 of 30 with reserve 5 becomes 30 and 4. Otherwise nothing changes and no
                // message is published.
                if (this.Clip != this.clipCapacity && this.Reserve > 0)
                {
                    this.Clip++;
                    this.Reserve--;
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource11(this));
                    return;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Like the other GetReserve* methods, it returns the live reserve field, the same value as the
    /// Reserve property.
    /// </summary>
    public int GetReserve()
    {
        return this.reserve;
    }

    public int GetReserveCount()
    {
        return this.reserve;
    }

    private void SetReserve02(int value)
    {
        this.reserve = value;
    }

    public int GetReserveTotal()
    {
        return this.reserve;
    }

    public void RefillAmmo()
    {
        this.SetClip07(this.clipCapacity);
        this.SetReserve05(this.reserveCapacity);
    }

    public int GetReserveLevel()
    {
        return this.reserve;
    }

    public bool GetAutoReloadState()
    {
        return this.autoReload;
    }

    public int GetReserveBuffer()
    {
        return this.reserve;
    }

    public void FillMagazine()
    {
        this.SetClip04(this.clipCapacity);
        this.SetReserve08(this.reserveCapacity);
    }

    public bool IsAutoReloadEnabled()
    {
        return this.autoReload;
    }

    /// <summary>
    /// Follows the same transfer rules as Reload, reading the counts through alias getters that
    /// return the same fields. Only the SourceHolder factory used for each publish differs.
    /// </summary>
    public void ReloadOrTopUp(RoomFillMode mode = RoomFillMode.Full)
    {
        switch (mode)
        {
            case RoomFillMode.Full:
            {
                // Computed before clip is set to capacity, so the reserve deduction below
                // subtracts the pre-reload shortfall. Computing it afterwards would always give 0.
                int num = this.clipCapacity - this.GetClipBuffer();
                if (this.GetReserveTotal() >= num)
                {
                    this.Clip = this.clipCapacity;
                    // Reads reserve before overwriting it. With reserve 10 and num 4, the result
                    // is 6.
                    this.Reserve = this.GetReserveRounds() - num;
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource02(this));
                    break;
                }
                this.SetClip06(this.GetReserveCount());
                this.SetReserve01(0);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource10(this));
                break;
            }
            case RoomFillMode.One:
            {
                if (this.GetClipAmount() != this.clipCapacity && this.GetReserveLeft() > 0)
                {
                    this.Clip += 1;
                    this.SetReserve07(this.GetReserve() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
                    return;
                }
                break;
            }
        }
    }

    public int GetReserveSnapshot()
    {
        return this.reserve;
    }

    public int GetClipSnapshot()
    {
        return this.clip;
    }

    public bool GetAutoReloadPending()
    {
        return this.autoReload;
    }

    /// <summary>
    /// Stores the capacities without validation, starts with both counters full and publishes no
    /// message.
    /// </summary>
    public AmmoMagazine(int clipSize, int reserveSize, bool autoReloadEnabled)
    {
        this.clipCapacity = clipSize;
        this.reserveCapacity = reserveSize;
        // The capacities must be assigned first. The readonly fields read as 0 until then, so
        // reversing the order would start both counters empty.
        this.Clip = this.clipCapacity;
        this.Reserve = this.reserveCapacity;
        this.AutoReload = autoReloadEnabled;
    }

    public void NormalizeAmmo()
    {
        this.Clip = this.GetClipCount() - 0;
        this.SetClip03(Mathf.Clamp(this.GetClipOnHand(), 1, this.reserveCapacity));
    }

    public int GetReserveValue()
    {
        return this.reserve;
    }

    private void SetReserve03(int value)
    {
        this.reserve = value;
    }

    public void RestockAmmo()
    {
        this.SetClip07(this.clipCapacity);
        this.SetReserve06(this.reserveCapacity);
    }

    public int GetReserveRemaining()
    {
        return this.reserve;
    }

    public bool IsAutoReloadActive()
    {
        return this.autoReload;
    }

    /// <summary>
    /// Another copy of the Reload transfer rules using alias accessors. In One mode, the nested
    /// checks require both free clip space and a positive reserve before a round moves.
    /// </summary>
    public void ReloadFromPool(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Shortfall measured before any write. For example, capacity 6 and clip 2 give 4.
            int num = this.clipCapacity - this.GetClipBuffer();
            if (this.GetReserveRounds() >= num)
            {
                this.Clip = this.clipCapacity;
                // Reserve drops by exactly the rounds added to the clip, so clip plus reserve is
                // unchanged on this branch. With reserve 20, the counts go from 2 and 20 to 6 and
                // 16.
                this.SetReserve05(this.GetReserveAvailableCount() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource04(this));
                return;
            }
            this.SetClip05(this.GetReserveRemaining());
            this.SetReserve07(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource07(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipCount() != this.clipCapacity)
            {
                bool flag = this.GetReserveRemainder() > 0;
                if (flag)
                {
                    this.SetClip03(this.GetClipOnHand() + 1);
                    this.SetReserve02(this.GetReserveValue() - 1);
                    // Published only after a round has actually moved. A full clip or an empty
                    // reserve falls through to break without a message.
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource07(this));
                    return;
                }
            }
            break;
        }
        }
    }

    /// <summary>
    /// Returns clip directly. Like GetClipAmount, GetClipLevel and the other GetClip* methods, it
    /// equals the Clip property.
    /// </summary>
    public int GetClipCount()
    {
        return this.clip;
    }

    /// <summary>
    /// Stores the value as given, with no clamp, so keeping it in range depends entirely on the
    /// caller.
    /// </summary>
    private void SetClip01(int value)
    {
        this.clip = value;
    }

    public void ClampClipSize()
    {
        this.SetClip06(this.GetClipRemaining() - 0);
        this.SetClip07(Mathf.Clamp(this.GetClipCount(), 1, this.reserveCapacity));
    }

    public int GetReserveAmount()
    {
        return this.reserve;
    }

    private void SetClip02(int value)
    {
        this.clip = value;
    }

    public int GetClipAmount()
    {
        return this.clip;
    }

    /// <summary>
    /// The transfer happens immediately within the call, with no delay or waiting. The rules match
    /// Reload.
    /// </summary>
    public void ReloadWithDelay(RoomFillMode mode = RoomFillMode.Full)
    {
        switch (mode)
        {
        case RoomFillMode.Full:
        {
            // Uses clip as it stands before this call. With capacity 8 and clip 8 the shortfall is
            // 0, so the first branch runs and only republishes.
            int num = this.clipCapacity - this.GetClipOnHand();
            if (this.GetReserveRounds() >= num)
            {
                this.Clip = this.clipCapacity;
                this.Reserve = this.GetReserveRemaining() - num;
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
                return;
            }
            this.SetClip01(this.GetReserveCount());
            this.Reserve = 0;
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipBuffer() != this.clipCapacity && this.GetReserveOnHand() > 0)
            {
                this.SetClip05(this.GetClipOnHand() + 1);
                this.SetReserve10(this.GetReserveValue() - 1);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource08(this));
                return;
            }
            break;
        }
        }
    }

    public int GetReserveStock()
    {
        return this.reserve;
    }

    private void SetReserve04(int value)
    {
        this.reserve = value;
    }

    private void SetReserve05(int value)
    {
        this.reserve = value;
    }

    public int GetReserveSize()
    {
        return this.reserve;
    }

    private void SetClip03(int value)
    {
        this.clip = value;
    }

    /// <summary>
    /// Mixes a numbered setter with the Reserve property. Both assign the fields directly, so the
    /// end state matches RestoreAmmo.
    /// </summary>
    public void ResetAmmoState()
    {
        this.SetClip02(this.clipCapacity);
        this.Reserve = this.reserveCapacity;
    }

    public void RefillClipAndReserve()
    {
        this.SetClip01(this.clipCapacity);
        this.SetReserve08(this.reserveCapacity);
    }

    /// <summary>
    /// Same transfer rules as Reload, expressed through alias accessors. The publish factory
    /// differs per branch.
    /// </summary>
    public void ReloadWithFallback(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            int num = this.clipCapacity - this.GetClipLevel();
            if (this.GetReserveAvailableCount() >= num)
            {
                this.Clip = this.clipCapacity;
                // A shortfall of 5 against reserve 9 leaves 4 in reserve once the clip is filled.
                this.SetReserve02(this.GetReserve() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource02(this));
                return;
            }
            this.SetClip04(this.GetReserveCount());
            this.SetReserve04(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource06(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipAmount() != this.clipCapacity)
            {
                bool flag = this.GetReserveBuffer() > 0;
                if (flag)
                {
                    this.SetClip05(this.GetClipRemaining() + 1);
                    // GetReserveTotalAmount returns reserve, so this stores reserve - 1. The > 0
                    // check above keeps it from going below 0.
                    this.SetReserve06(this.GetReserveTotalAmount() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource04(this));
                    return;
                }
            }
            break;
        }
        }
    }

    public int GetClipRemaining()
    {
        return this.clip;
    }

    public int GetClipLevel()
    {
        return this.clip;
    }

    public int GetReserveAvailable()
    {
        return this.reserve;
    }

    public void ResetMagazineState()
    {
        this.Clip = this.clipCapacity;
        this.SetReserve01(this.reserveCapacity);
    }

    public int GetReserveLeft()
    {
        return this.reserve;
    }

    public int GetReserveTotalAmount()
    {
        return this.reserve;
    }

    public int GetReserveQuantity()
    {
        return this.reserve;
    }

    public int GetClipQuantity()
    {
        return this.clip;
    }

    public bool GetAutoReloadQueued()
    {
        return this.autoReload;
    }

    /// <summary>
    /// Copy of the Reload rules in which even the full-branch clip write goes through a numbered
    /// setter instead of the Clip property. The behaviour is the same, since both assign the field.
    /// </summary>
    public void ReloadAmmoPool(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Capacity 25 and clip 10 give a shortfall of 15. Reserve 100 then ends at 85.
            int num = this.clipCapacity - this.GetClipRemaining();
            if (this.GetReserveRemaining() >= num)
            {
                this.SetClip07(this.clipCapacity);
                this.SetReserve08(this.GetReserveSnapshot() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource06(this));
                return;
            }
            this.SetClip04(this.GetReserveRemainder());
            this.SetReserve01(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource11(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipOnHand() != this.clipCapacity)
            {
                // Reserve must hold at least one round. With reserve 0 the method returns without
                // changes or a message.
                bool flag = this.GetReserveTotalValue() > 0;
                if (flag)
                {
                    this.SetClip01(this.GetClipAmount() + 1);
                    this.SetReserve08(this.GetReserve() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource06(this));
                    return;
                }
            }
            break;
        }
        }
    }

    /// <summary>
    /// Refills both clip and reserve to capacity, like RestoreAmmo, with no message.
    /// </summary>
    public void ResetClipSize()
    {
        this.SetClip02(this.clipCapacity);
        this.SetReserve09(this.reserveCapacity);
    }

    public void ClampClipAmount()
    {
        this.SetClip01(this.GetClipAmount() - 0);
        this.Clip = Mathf.Clamp(this.GetClipAmount(), 0, this.reserveCapacity);
    }

    public bool IsAutoReloadQueued()
    {
        return this.autoReload;
    }

    public void NormalizeClipCount()
    {
        this.SetClip07(this.GetClipOnHand() - 0);
        this.SetClip02(Mathf.Clamp(this.GetClipSnapshot(), 0, this.reserveCapacity));
    }

    /// <summary>
    /// Same effect as ConsumeClip, using setters. The clamp returns a decremented empty clip to 0,
    /// so clip 0 stays 0 while clip 3 becomes 2.
    /// </summary>
    public void DecrementClipSize()
    {
        this.SetClip04(this.GetClipCount() - 1);
        this.SetClip07(Mathf.Clamp(this.GetClipRemaining(), 0, this.clipCapacity));
    }

    private void SetReserve06(int value)
    {
        this.reserve = value;
    }

    public int GetReserveBase()
    {
        return this.reserve;
    }

    /// <summary>
    /// Public read, private write: outside code can read the flag, and within this class only the
    /// constructor sets it.
    /// </summary>
    public bool AutoReload
    {
        get
        {
            return this.autoReload;
        }

        private set
        {
            this.autoReload = value;
        }
    }

    /// <summary>
    /// Another full refill of both counters. Like the other refills, it publishes nothing.
    /// </summary>
    public void SetAmmoToCapacity()
    {
        this.SetClip05(this.clipCapacity);
        this.SetReserve05(this.reserveCapacity);
    }

    public int GetReserveRemainder()
    {
        return this.reserve;
    }

    public bool GetAutoReloadFlag()
    {
        return this.autoReload;
    }

    public bool GetAutoReloadReady()
    {
        return this.autoReload;
    }

    private void SetClip04(int value)
    {
        this.clip = value;
    }

    public bool GetAutoReloadActive()
    {
        return this.autoReload;
    }

    public int GetReserveRounds()
    {
        return this.reserve;
    }

    public int GetReserveAvailableCount()
    {
        return this.reserve;
    }

    public bool GetAutoReloadRequested()
    {
        return this.autoReload;
    }

    private void SetReserve07(int value)
    {
        this.reserve = value;
    }

    /// <summary>
    /// Supports both modes. Full still fills the clip in one step rather than per round.
    /// </summary>
    public void ReloadPerRound(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Capacity 5 and clip 0 give a shortfall of 5. Reserve 7 then ends at 2 with the clip
            // full.
            int num = this.clipCapacity - this.GetClipCount();
            if (this.GetReserveValue() >= num)
            {
                this.Clip = this.clipCapacity;
                // Reserve is read before any write to it on this branch, so the order relative to
                // the clip write above does not matter.
                this.SetReserve01(this.GetReserveQuantity() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource10(this));
                return;
            }
            this.SetClip05(this.GetReserveAvailableCount());
            this.Reserve = 0;
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource09(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipOnHand() != this.clipCapacity)
            {
                bool flag = this.GetReserveBuffer() > 0;
                if (flag)
                {
                    // Stores clip + 1. The earlier != clipCapacity check keeps it from passing
                    // capacity when clip starts within range.
                    this.Clip = this.GetClipCount() + 1;
                    this.SetReserve03(this.GetReserveValue() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource05(this));
                    return;
                }
            }
            break;
        }
        }
    }

    public bool GetAutoReloadEnabled()
    {
        return this.autoReload;
    }

    public bool GetAutoReloadDone()
    {
        return this.autoReload;
    }

    /// <summary>
    /// No delay is applied. The transfer and the publish both complete within this call.
    /// </summary>
    public void ReloadByDelay(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Capacity 12 and clip 7 give a shortfall of 5. Reserve 20 then leaves 15 after the
            // fill.
            int num = this.clipCapacity - this.GetClipQuantity();
            if (this.GetReserveSnapshot() >= num)
            {
                this.SetClip04(this.clipCapacity);
                this.Reserve = this.GetReserveTotal() - num;
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource08(this));
                return;
            }
            this.SetClip03(this.GetReserveAvailable());
            this.SetReserve05(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipOnHand() != this.clipCapacity)
            {
                // GetReserveSnapshot reads the live field, not a stored copy, so it reflects any
                // earlier change made in this call.
                bool flag = this.GetReserveSnapshot() > 0;
                if (flag)
                {
                    this.SetClip04(this.GetClipRemaining() + 1);
                    this.SetReserve07(this.GetReserveBuffer() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource12(this));
                    return;
                }
            }
            break;
        }
        }
    }

    public void ResetClipAndCapacity()
    {
        this.SetClip06(this.clipCapacity);
        this.SetReserve02(this.reserveCapacity);
    }

    private void SetReserve08(int value)
    {
        this.reserve = value;
    }

    /// <summary>
    /// Property-based variant of the refills. Assigning Clip and Reserve through their private
    /// setters gives the same state as RestoreAmmo.
    /// </summary>
    public void ResetAllAmmo()
    {
        this.Clip = this.clipCapacity;
        this.Reserve = this.reserveCapacity;
    }

    /// <summary>
    /// Two writes through SetClip03: first the decrement, then the clamp that undoes it when the
    /// clip was already empty.
    /// </summary>
    public void DecrementAmmoStock()
    {
        this.SetClip03(this.GetClipSnapshot() - 1);
        this.SetClip03(Mathf.Clamp(this.GetClipLevel(), 0, this.clipCapacity));
    }

    private void SetReserve09(int value)
    {
        this.reserve = value;
    }

    public int GetReserveTotalValue()
    {
        return this.reserve;
    }

    private void SetClip05(int value)
    {
        this.clip = value;
    }

    /// <summary>
    /// Another copy of the Reload transfer rules, built from numbered setters and alias getters.
    /// </summary>
    public void ReloadFromStock(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            int num = this.clipCapacity - this.GetClipRemaining();
            // A reserve exactly equal to the shortfall still takes this branch and ends at 0. For
            // example, clip 1 of 5 with reserve 4 becomes 5 and 0.
            if (this.GetReserveRounds() >= num)
            {
                this.SetClip03(this.clipCapacity);
                this.SetReserve07(this.GetReserveTotalValue() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource04(this));
                return;
            }
            this.SetClip02(this.GetReserveAvailableCount());
            this.SetReserve06(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource01(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.Clip != this.clipCapacity)
            {
                bool flag = this.GetReserveValue() > 0;
                if (flag)
                {
                    this.SetClip03(this.GetClipAmount() + 1);
                    // The Reserve property and GetReserveValue read the same field, so this is the
                    // reserve checked just above, minus one.
                    this.SetReserve04(this.Reserve - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource08(this));
                    return;
                }
            }
            break;
        }
        }
    }

    public void ResetClipToSize()
    {
        this.Clip = this.clipCapacity;
        this.SetReserve05(this.reserveCapacity);
    }

    /// <summary>
    /// Runs synchronously like the other reload variants, and no timer is started.
    /// </summary>
    public void ReloadWithTimer(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Capacity 15 and clip 3 give a shortfall of 12. Reserve 40 then ends at 28.
            int num = this.clipCapacity - this.GetClipRemaining();
            if (this.GetReserveQuantity() >= num)
            {
                this.SetClip04(this.clipCapacity);
                this.Reserve = this.GetReserveOnHand() - num;
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource06(this));
                return;
            }
            this.SetClip03(this.GetReserveQuantity());
            this.SetReserve05(0);
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipBuffer() != this.clipCapacity)
            {
                bool flag = this.GetReserveAmount() > 0;
                if (flag)
                {
                    this.SetClip05(this.GetClipLevel() + 1);
                    this.SetReserve06(this.GetReserveOnHand() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource09(this));
                    return;
                }
            }
            break;
        }
        }
    }

    /// <summary>
    /// Full refill through numbered setters, with no message.
    /// </summary>
    public void SetClipAndReserveFull()
    {
        this.SetClip05(this.clipCapacity);
        this.SetReserve10(this.reserveCapacity);
    }

    private void SetClip06(int value)
    {
        this.clip = value;
    }

    public void ResetAmmoCounts()
    {
        this.SetClip07(this.clipCapacity);
        this.SetReserve01(this.reserveCapacity);
    }

    /// <summary>
    /// Private setter: outside code can read the loaded count but must call one of this class's
    /// public methods to change it.
    /// </summary>
    public int Clip
    {
        get
        {
            return this.clip;
        }

        private set
        {
            this.clip = value;
        }
    }

    public int GetReserveOnHand()
    {
        return this.reserve;
    }

    private void SetClip07(int value)
    {
        this.clip = value;
    }

    /// <summary>
    /// Same access pattern as Clip. It reads and writes the reserve field that every GetReserve*
    /// alias returns.
    /// </summary>
    public int Reserve
    {
        get
        {
            return this.reserve;
        }

        private set
        {
            this.reserve = value;
        }
    }

    private void SetReserve11(int value)
    {
        this.reserve = value;
    }

    public bool GetAutoReloadOn()
    {
        return this.autoReload;
    }

    public void ResetClipToStart()
    {
        this.SetClip06(this.clipCapacity);
        this.SetReserve01(this.reserveCapacity);
    }

    public bool GetAutoReloadStatus()
    {
        return this.autoReload;
    }

    public int GetClipOnHand()
    {
        return this.clip;
    }

    private void SetReserve10(int value)
    {
        this.reserve = value;
    }

    public void ClampClipFromReserve()
    {
        this.SetClip06(this.GetClipBuffer() - 0);
        this.SetClip07(Mathf.Clamp(this.GetClipLevel(), 1, this.reserveCapacity));
    }

    /// <summary>
    /// Same rules as Reload, with its own choice of SourceHolder factory per branch.
    /// </summary>
    public void ReloadFromBackup(RoomFillMode mode = RoomFillMode.Full)
    {
        RoomFillMode fillMode = mode;
        switch (fillMode)
        {
        case RoomFillMode.Full:
        {
            // Capacity 20 and clip 19 give a shortfall of 1. Reserve 1 suffices and ends at 0.
            int num = this.clipCapacity - this.GetClipLevel();
            if (this.GetReserveLeft() >= num)
            {
                this.SetClip06(this.clipCapacity);
                this.SetReserve11(this.GetReserveOnHand() - num);
                MessageBus.Publish<SourceHolder>(SourceHolder.WithSource05(this));
                return;
            }
            this.SetClip01(this.GetReserveTotalValue());
            this.Reserve = 0;
            MessageBus.Publish<SourceHolder>(SourceHolder.WithSource03(this));
            return;
        }
        case RoomFillMode.One:
        {
            if (this.GetClipRemaining() != this.clipCapacity)
            {
                bool flag = this.GetReserveValue() > 0;
                if (flag)
                {
                    // Runs only after confirming room and a positive reserve. With clip 0 of 1 and
                    // reserve 3, the counts become 1 and 2.
                    this.SetClip01(this.Clip + 1);
                    this.SetReserve08(this.GetReserve() - 1);
                    MessageBus.Publish<SourceHolder>(SourceHolder.WithSource06(this));
                    return;
                }
            }
            break;
        }
        }
    }

    /// <summary>
    /// Another alias of clip. It returns the live field, not a buffered copy.
    /// </summary>
    public int GetClipBuffer()
    {
        return this.clip;
    }

    /// <summary>
    /// Refills the reserve as well as the clip, and publishes no message.
    /// </summary>
    public void ResetClipToCapacity()
    {
        this.Clip = this.clipCapacity;
        this.SetReserve03(this.reserveCapacity);
    }

    public void NormalizeReserve()
    {
        this.SetClip07(this.GetClipAmount() - 0);
        this.Clip = Mathf.Clamp(this.GetClipBuffer(), 0, this.reserveCapacity);
    }

    public void ClampReserveToClip()
    {
        this.SetClip06(this.GetClipAmount() - 0);
        this.SetClip03(Mathf.Clamp(this.GetClipBuffer(), 1, this.reserveCapacity));
    }

    public void ClampClipToReserve()
    {
        this.SetClip05(this.GetClipSnapshot() - 0);
        this.SetClip03(Mathf.Clamp(this.GetClipRemaining(), 0, this.reserveCapacity));
    }
}
