/*
 * Hands out Entity instances through static factory methods. Each one takes an instance from
 * ObjectPool<Entity> and returns it as is. The factories differ only in name: none takes
 * arguments, sets fields or touches the EventBase part, so the same kind of object comes back
 * whichever one is called. Callers get whatever state Rent gives the instance, because nothing
 * here clears or initialises it.
 */
using UnityEngine;
 /// <summary>
 /// The local is returned unchanged, so this factory is the same as calling
 /// ObjectPool&lt;Entity&gt;.Rent() directly. The method name carries no data into the object.
 /// </summary>
 public class Entity : EventBase{public static Entity CreateInvoice()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateReceipt()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
/// <summary>
/// The empty public constructor lets code create an Entity with new, which skips the pool entirely.
/// Such an instance gets no setup from this class beyond what EventBase's own constructor does.
/// </summary>
public Entity()
{}
public static Entity CreateLedger()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateAccount()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateOrder()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateShipment()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateCustomer()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateSupplier()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateWarehouse()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateRegion()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateCategory()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateBrand()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateProduct()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateVariant()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateDiscount()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateTaxRate()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateCurrency()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateInvoiceLine()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
/// <summary>
/// CreatePayment and CreateRefund return the same kind of object. Telling them apart afterwards
/// needs state that the caller sets, since Entity records nothing about which factory made it.
/// </summary>
public static Entity CreatePayment()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateRefund()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
/// <summary>
/// CreateSession, CreateToken and CreateCredential put no identifier or value into the instance, so
/// any such data has to be attached or kept by the caller.
/// </summary>
public static Entity CreateSession()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateToken()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateCredential()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateRole()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreatePermission()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateGroup()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateTeam()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateProject()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateTask()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateMilestone()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateComment()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateAttachment()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
/// <summary>
/// CreateEvent yields an Entity, which is an EventBase like every other result here. The name does
/// not select different behaviour.
/// </summary>
public static Entity CreateEvent()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateNotification()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateReminder()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateSchedule()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateCalendar()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateLocation()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateAddress()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateContact()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreatePhone()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateEmail()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateSocialLink()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateAvatar()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateTheme()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateLayout()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateWidget()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
public static Entity CreateMenu()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
/// <summary>
/// CreateBanner, like the factories above it, leaves any reset or initialisation of the rented
/// instance to the caller after it returns.
/// </summary>
public static Entity CreateBanner()
{Entity instance=ObjectPool <Entity>.Rent();return instance;}
}
