/// <summary>
/// Twelve months valued 0 to 11, so month number n maps to member n minus 1: month 7 maps to Mehr.
/// </summary>
public enum Month
{
    Farvardin,
    Ordibehesht,
    Khordad,
    Tir,
    Mordad,
    Shahrivar,
    Mehr,
    Aban,
    Azar,
    Dey,
    Bahman,
    Esfand
}
