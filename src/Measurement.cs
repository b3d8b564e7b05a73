/*
 * Wraps one float in a pooled object. The static From methods rent an instance from
 * ObjectPool<Measurement>, write the given amount into its single private field and return it.
 * Every Get method and the Magnitude property read that same field back. No factory or reader
 * applies a unit, scale or conversion, so the number passed in is the number read out.
 */
using UnityEngine;
 /// <summary>
 /// value is the only state, and only the From factories write it. An instance made with the public
 /// constructor holds 0f and cannot be changed from outside.
 /// </summary>
 public class Measurement : EventBase{private float value;public float GetAmount()
{return value;}
public float GetBalance()
{return value;}
/// <summary>
/// Assigning value after Rent overwrites whatever the rented instance held before, so the caller
/// reads the amount just passed in. For example, FromAmount(3.5f).GetBalance() returns 3.5f.
/// </summary>
public static Measurement FromAmount(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetRatio()
{return value;}
public static Measurement FromRate(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromWeight(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromOffset(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromLimit(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetMargin()
{return value;}
public float GetScale()
{return value;}
public float GetThreshold()
{return value;}
public float GetCapacity()
{return value;}
public float GetPriority()
{return value;}
/// <summary>
/// Magnitude returns the raw field, so it can be negative: FromDelta(-2f).Magnitude is -2f, not 2f.
/// </summary>
public float Magnitude{get{return value;}}
public static Measurement FromSize(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromDelta(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetFactor()
{return value;}
public float GetWeight()
{return value;}
public static Measurement FromBase(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetTolerance()
{return value;}
public static Measurement FromExponent(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public Measurement()
{}
public float GetDensity()
{return value;}
public static Measurement FromDuration(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetElevation()
{return value;}
public static Measurement FromVelocity(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
/// <summary>
/// Any factory pairs with any getter. FromTemperature(20f).GetAngle() returns 20f, since neither
/// side scales the value.
/// </summary>
public static Measurement FromTemperature(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromPressure(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromVolume(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetHeadroom()
{return value;}
public static Measurement FromLength(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetBias()
{return value;}
public float GetSlope()
{return value;}
public float GetDepth()
{return value;}
public float GetRadius()
{return value;}
public static Measurement FromWidth(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public static Measurement FromHeight(float amount){Measurement instance=ObjectPool <Measurement>.Rent();instance.value=amount;return instance;}
public float GetAngle()
{return value;}
}
