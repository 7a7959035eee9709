/// <summary>
/// The 32 letter members take values 0 to 31, so none is 32 and the default value 0 is the first
/// letter, not none.
/// </summary>
public enum AlphabetLetters
{
    ا,
    ب,
    پ,
    ت,
    ث,
    ج,
    چ,
    ح,
    خ,
    د,
    ذ,
    ر,
    ز,
    ژ,
    س,
    ش,
    ص,
    ض,
    ط,
    ظ,
    ع,
    غ,
    ف,
    ق,
    ک,
    گ,
    ل,
    م,
    ن,
    و,
    ه,
    ی,
    none
}
