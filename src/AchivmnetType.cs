/*
 * Lists the achievement kinds as a serializable enum. Members take implicit values from 0 in
 * declaration order, so Found9LettersPuzzleWord is 19, after the bonus-word members rather than
 * beside the other puzzle-word lengths.
 */
using System;

[Serializable]
public enum AchivmnetType
{
    Found3LettersPuzzleWord,
    Found4LettersPuzzleWord,
    Found5LettersPuzzleWord,
    Found6LettersPuzzleWord,
    Found7LettersPuzzleWord,
    Found8LettersPuzzleWord,
    PassLevel,
    BonusWordFound,
    GetCoin,
    FireWorkUse,
    BullsEyeUse,
    HintUse,
    PuzzleWordsFound,
    Found3LettersBonusWord,
    Found4LettersBonusWord,
    Found5LettersBonusWord,
    Found6LettersBonusWord,
    Found7LettersBonusWord,
    Found8LettersBonusWord,
    Found9LettersPuzzleWord,
    ColloctDailyGift,
    CompeletDailyMonth,
    CompleteDailyLevel
}
