/// <summary>
/// Shared integer constants with no logic: a base and a minimum amount, two descending four-step
/// tiers whose first three large values are ten times the small ones, and three extra amounts.
/// </summary>
public class GameBalance
{
    public const int BaseAmount = 1000;
    public const int MinimumAmount = 1;
    public const int SmallTierOne = 350;
    public const int SmallTierTwo = 250;
    public const int SmallTierThree = 150;
    public const int SmallTierFour = 50;
    public const int LargeTierOne = 3500;
    public const int LargeTierTwo = 2500;
    public const int LargeTierThree = 1500;
    public const int LargeTierFour = 1000;
    public const int ExtraAmountLow = 300;
    public const int ExtraAmountMid = 400;
    public const int ExtraAmountHigh = 1100;
}
