/*
 * Holds one immutable movement sample made of four vectors (origin, destination, velocity and
 * normal) and three flags (grounded, hidden and active). The constructor sets all seven fields
 * once, and no member changes them afterwards. Every other member is a read-only accessor: a plain
 * getter method, a numbered getter variant or an expression-bodied property, each returning one
 * stored field unchanged. Data therefore goes in only through the constructor and comes out only
 * as copies. There is no shared mutable state, and the only order required is that a value exists
 * before it is read.
 */
using UnityEngine;

/// <summary>
/// Because this is a struct, assigning or passing a MoveSample copies all seven fields. An
/// uninitialized array element or default(MoveSample) skips the constructor and yields zero vectors
/// with all three flags false.
/// </summary>
public struct MoveSample
{
    /// <summary>
    /// Readonly fields can be assigned only in the constructor. The constructor does not compare
    /// origin with destination or velocity, so origin (0,0,0), destination (1,0,0) and velocity
    /// (5,0,0) are kept exactly as passed.
    /// </summary>
    private readonly Vector3 origin;
    private readonly Vector3 destination;
    private readonly Vector3 velocity;
    /// <summary>
    /// Stored as given with no normalization, so a normal of (0,2,0) comes back as (0,2,0) from
    /// GetNormal, Normal and the numbered GetNormal variants. Callers that need unit length must
    /// normalize it themselves.
    /// </summary>
    private readonly Vector3 normal;
    /// <summary>
    /// The three flags are independent. The constructor accepts any combination, such as isActive
    /// false with isGrounded true, and nothing here derives one flag from another or from the
    /// vectors.
    /// </summary>
    private readonly bool isGrounded;
    private readonly bool isHidden;
    private readonly bool isActive;

    /// <summary>
    /// Vector3 is a value type, so this returns a copy. Changing the components of the returned
    /// vector leaves the sample's stored normal untouched.
    /// </summary>
    public Vector3 GetNormal()
    {
        return normal;
    }

    public bool GetIsActive()
    {
        return isActive;
    }

    public bool GetIsGrounded()
    {
        return isGrounded;
    }

    /// <summary>
    /// The Velocity property, GetVelocity and every numbered GetVelocity variant read the same
    /// field, so for one sample they always return equal vectors.
    /// </summary>
    public Vector3 Velocity => velocity;

    public bool IsHidden => isHidden;

    public Vector3 GetVelocity()
    {
        return velocity;
    }

    public Vector3 GetDestination()
    {
        return destination;
    }

    public Vector3 GetOrigin()
    {
        return origin;
    }

    /// <summary>
    /// This numbered getter returns the same field as GetIsGrounded. GetIsGrounded, GetIsGrounded2
    /// through GetIsGrounded22 and the IsGrounded property all read isGrounded, so any one of them
    /// can stand in for another without changing results.
    /// </summary>
    public bool GetIsGrounded2()
    {
        return isGrounded;
    }

    public bool GetIsGrounded3()
    {
        return isGrounded;
    }

    public Vector3 GetOrigin2()
    {
        return origin;
    }

    public Vector3 GetDestination2()
    {
        return destination;
    }

    public Vector3 GetVelocity2()
    {
        return velocity;
    }

    public bool GetIsActive2()
    {
        return isActive;
    }

    public Vector3 GetVelocity3()
    {
        return velocity;
    }

    public Vector3 GetNormal2()
    {
        return normal;
    }

    public Vector3 GetDestination3()
    {
        return destination;
    }

    public Vector3 GetOrigin3()
    {
        return origin;
    }

    public bool GetIsActive3()
    {
        return isActive;
    }

    public Vector3 GetVelocity4()
    {
        return velocity;
    }

    /// <summary>
    /// GetIsHidden, its numbered variants and the IsHidden property all read isHidden. Only the
    /// constructor sets isHidden, so repeated calls on one sample always agree.
    /// </summary>
    public bool GetIsHidden()
    {
        return isHidden;
    }

    public bool GetIsGrounded4()
    {
        return isGrounded;
    }

    public bool GetIsGrounded5()
    {
        return isGrounded;
    }

    public bool GetIsHidden2()
    {
        return isHidden;
    }

    public Vector3 GetDestination4()
    {
        return destination;
    }

    public bool GetIsHidden3()
    {
        return isHidden;
    }

    public Vector3 GetVelocity5()
    {
        return velocity;
    }

    public Vector3 GetVelocity6()
    {
        return velocity;
    }

    public bool GetIsGrounded6()
    {
        return isGrounded;
    }

    public Vector3 GetOrigin4()
    {
        return origin;
    }

    public bool GetIsGrounded7()
    {
        return isGrounded;
    }

    public Vector3 GetOrigin5()
    {
        return origin;
    }

    public bool GetIsHidden4()
    {
        return isHidden;
    }

    public Vector3 GetVelocity7()
    {
        return velocity;
    }

    public bool GetIsActive4()
    {
        return isActive;
    }

    public Vector3 GetDestination5()
    {
        return destination;
    }

    public bool GetIsGrounded8()
    {
        return isGrounded;
    }

    public Vector3 GetVelocity8()
    {
        return velocity;
    }

    public bool GetIsActive5()
    {
        return isActive;
    }

    public bool GetIsHidden5()
    {
        return isHidden;
    }

    public Vector3 GetOrigin6()
    {
        return origin;
    }

    public Vector3 GetVelocity9()
    {
        return velocity;
    }

    public bool GetIsGrounded9()
    {
        return isGrounded;
    }

    public Vector3 GetNormal3()
    {
        return normal;
    }

    public Vector3 GetDestination6()
    {
        return destination;
    }

    public Vector3 GetDestination7()
    {
        return destination;
    }

    public Vector3 GetOrigin7()
    {
        return origin;
    }

    public Vector3 GetVelocity10()
    {
        return velocity;
    }

    public Vector3 GetVelocity11()
    {
        return velocity;
    }

    public bool GetIsHidden6()
    {
        return isHidden;
    }

    public bool GetIsActive6()
    {
        return isActive;
    }

    public bool GetIsGrounded10()
    {
        return isGrounded;
    }

    public bool GetIsGrounded11()
    {
        return isGrounded;
    }

    public bool GetIsActive7()
    {
        return isActive;
    }

    public Vector3 GetVelocity12()
    {
        return velocity;
    }

    public Vector3 GetOrigin8()
    {
        return origin;
    }

    public Vector3 GetOrigin9()
    {
        return origin;
    }

    public bool GetIsActive8()
    {
        return isActive;
    }

    public bool GetIsGrounded12()
    {
        return isGrounded;
    }

    public bool GetIsActive9()
    {
        return isActive;
    }

    public bool GetIsGrounded13()
    {
        return isGrounded;
    }

    /// <summary>
    /// This expression-bodied property has no setter, like the other properties here. Reading it
    /// has no side effects and returns a copy of the stored destination vector.
    /// </summary>
    public Vector3 Destination => destination;

    public Vector3 GetVelocity13()
    {
        return velocity;
    }

    public bool GetIsHidden7()
    {
        return isHidden;
    }

    public Vector3 GetVelocity14()
    {
        return velocity;
    }

    public Vector3 GetOrigin10()
    {
        return origin;
    }

    public Vector3 GetNormal4()
    {
        return normal;
    }

    /// <summary>
    /// Each parameter shadows the field of the same name, which is why the this. prefix is needed
    /// on the left-hand side. The assignments are independent, so their order does not matter. For
    /// example, new MoveSample(a, b, v, n, true, false, true) gives GetIsGrounded() true, IsHidden
    /// false and IsActive true, with GetOrigin() equal to a and GetNormal() equal to n.
    /// </summary>
    public MoveSample(Vector3 origin, Vector3 destination, Vector3 velocity, Vector3 normal, bool isGrounded, bool isHidden, bool isActive)
    {
        this.origin = origin;
        this.destination = destination;
        this.velocity = velocity;
        this.normal = normal;
        this.isGrounded = isGrounded;
        this.isHidden = isHidden;
        this.isActive = isActive;
    }

    public bool GetIsActive10()
    {
        return isActive;
    }

    public bool GetIsHidden8()
    {
        return isHidden;
    }

    public Vector3 GetOrigin11()
    {
        return origin;
    }

    public Vector3 GetNormal5()
    {
        return normal;
    }

    public Vector3 GetDestination8()
    {
        return destination;
    }

    /// <summary>
    /// Normal returns the same stored vector as GetNormal, unnormalized, exactly as it was passed
    /// to the constructor.
    /// </summary>
    public Vector3 Normal => normal;

    public Vector3 GetVelocity15()
    {
        return velocity;
    }

    public Vector3 GetVelocity16()
    {
        return velocity;
    }

    public Vector3 GetOrigin12()
    {
        return origin;
    }

    public Vector3 GetVelocity17()
    {
        return velocity;
    }

    /// <summary>
    /// IsActive reads the same field as GetIsActive and its numbered variants. Because the field is
    /// readonly, its value stays the one given at construction.
    /// </summary>
    public bool IsActive => isActive;

    public Vector3 GetNormal6()
    {
        return normal;
    }

    public bool GetIsGrounded14()
    {
        return isGrounded;
    }

    public bool GetIsHidden9()
    {
        return isHidden;
    }

    public bool GetIsHidden10()
    {
        return isHidden;
    }

    public bool GetIsActive11()
    {
        return isActive;
    }

    public Vector3 GetDestination9()
    {
        return destination;
    }

    public Vector3 GetNormal7()
    {
        return normal;
    }

    public Vector3 GetVelocity18()
    {
        return velocity;
    }

    public Vector3 GetVelocity19()
    {
        return velocity;
    }

    public Vector3 GetOrigin13()
    {
        return origin;
    }

    public Vector3 GetNormal8()
    {
        return normal;
    }

    public Vector3 GetOrigin14()
    {
        return origin;
    }

    public bool GetIsHidden11()
    {
        return isHidden;
    }

    public bool GetIsGrounded15()
    {
        return isGrounded;
    }

    public Vector3 GetVelocity20()
    {
        return velocity;
    }

    public Vector3 GetDestination10()
    {
        return destination;
    }

    public Vector3 GetVelocity21()
    {
        return velocity;
    }

    public Vector3 GetNormal9()
    {
        return normal;
    }

    public Vector3 GetVelocity22()
    {
        return velocity;
    }

    public Vector3 GetOrigin15()
    {
        return origin;
    }

    public Vector3 GetNormal10()
    {
        return normal;
    }

    public Vector3 GetOrigin16()
    {
        return origin;
    }

    public Vector3 GetOrigin17()
    {
        return origin;
    }

    public Vector3 GetNormal11()
    {
        return normal;
    }

    public bool GetIsGrounded16()
    {
        return isGrounded;
    }

    public Vector3 GetDestination11()
    {
        return destination;
    }

    public bool GetIsGrounded17()
    {
        return isGrounded;
    }

    public Vector3 GetDestination12()
    {
        return destination;
    }

    public Vector3 GetDestination13()
    {
        return destination;
    }

    public bool GetIsActive12()
    {
        return isActive;
    }

    /// <summary>
    /// Origin returns a copy of the stored origin vector, the same value as GetOrigin and its
    /// numbered variants.
    /// </summary>
    public Vector3 Origin => origin;

    public bool GetIsHidden12()
    {
        return isHidden;
    }

    public bool GetIsActive13()
    {
        return isActive;
    }

    public bool GetIsActive14()
    {
        return isActive;
    }

    public Vector3 GetVelocity23()
    {
        return velocity;
    }

    public bool GetIsHidden13()
    {
        return isHidden;
    }

    public Vector3 GetDestination14()
    {
        return destination;
    }

    public Vector3 GetVelocity24()
    {
        return velocity;
    }

    public bool GetIsGrounded18()
    {
        return isGrounded;
    }

    public bool GetIsGrounded19()
    {
        return isGrounded;
    }

    public bool GetIsHidden14()
    {
        return isHidden;
    }

    public Vector3 GetOrigin18()
    {
        return origin;
    }

    public bool GetIsHidden15()
    {
        return isHidden;
    }

    public Vector3 GetVelocity25()
    {
        return velocity;
    }

    public bool GetIsActive15()
    {
        return isActive;
    }

    public Vector3 GetOrigin19()
    {
        return origin;
    }

    public Vector3 GetDestination15()
    {
        return destination;
    }

    public bool GetIsActive16()
    {
        return isActive;
    }

    public Vector3 GetVelocity26()
    {
        return velocity;
    }

    public Vector3 GetVelocity27()
    {
        return velocity;
    }

    public Vector3 GetDestination16()
    {
        return destination;
    }

    public bool GetIsGrounded20()
    {
        return isGrounded;
    }

    public bool GetIsGrounded21()
    {
        return isGrounded;
    }

    public bool GetIsGrounded22()
    {
        return isGrounded;
    }

    /// <summary>
    /// IsGrounded is the property form of GetIsGrounded. On a default-initialized sample it returns
    /// false, like every other flag accessor.
    /// </summary>
    public bool IsGrounded => isGrounded;

    /// <summary>
    /// This is the last numbered destination getter. It returns the same vector as GetDestination,
    /// the Destination property and every other GetDestination variant.
    /// </summary>
    public Vector3 GetDestination17()
    {
        return destination;
    }
}
