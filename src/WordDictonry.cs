/*
 * Looks up Farsi words in word lists held by child SubDictinry components, each tagged with a
 * starting letter. The components are fetched on first use and cached in subDictinries. Check and
 * CheckSpell normalize the input with FixFarsiString, choose the list by its first letter, keep
 * entries of equal length, then narrow them position by position using FixCharForDictonry forms.
 * Add and Delete call Check first, so a word already present is not added again and an absent word
 * is not removed. AvailableWordsForWithLetters finds stored words that can be spelled from a given
 * multiset of letters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WordDictonry : MonoBehaviour
{
    static WordDictonry mInstance;
    /// <summary>
    /// Found by a scene search on first access and cached; it stays null if no WordDictonry exists.
    /// </summary>
    public static WordDictonry Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<WordDictonry>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Filled from child components by the first method that needs them, then reused by all the
    /// others.
    /// </summary>
    SubDictinry[] subDictinries;

    public bool Check(Word word)
    {
        return Check(word.ToText());
    }

    public bool Check(string word)
    {
        if (word.Length == 0)
            return false;

        word = word.FixFarsiString();
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        // First throws if no sub-dictionary has this starting letter; CheckSpell checks for this
        // before selecting.
        var candidates = subDictinries.First(x => x.Letter == word[0].ChangeLetterToEnum()).Words;
        if (candidates.Exists(x => x.Length == word.Length))
        {
            candidates = candidates.Where(x => x.Length == word.Length).ToList();
        }
        else
        {
            return false;
        }
        // The first letter already chose the list, so only later positions are compared. A
        // one-letter word never enters the loop and falls through to false.
        for (int i = 1; i < word.Length; i++)
        {
            if (candidates.Exists(x => x[i].FixCharForDictonry() == word[i].FixCharForDictonry()))
            {
                candidates = candidates.Where(x => x[i].FixCharForDictonry() == word[i].FixCharForDictonry()).ToList();
                if (i + 1 == word.Length)
                {
                    return true;
                }
            }
            else
                return false;
        }
        return false;
    }

    /// <summary>
    /// Returns the dictionary's spelling of the first candidate that matches at every position, or
    /// the input with its letter forms fixed when nothing matches.
    /// </summary>
    public string CheckSpell(string word)
    {
        if (word.Length == 0)
            return word;

        word = word.FixFarsiString();
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        var candidates = new List<string>();
        // Guarded so that an unknown first letter returns the input rather than throwing.
        if (subDictinries.ToList().Exists(x => x.Letter == word[0].ChangeLetterToEnum()))
        {
            candidates = subDictinries.First(x => x.Letter == word[0].ChangeLetterToEnum()).Words;
        }
        if (candidates.Exists(x => x.Length == word.Length))
        {
            candidates = candidates.Where(x => x.Length == word.Length).ToList();
        }
        else
            return word;
        for (int i = 1; i < word.Length; i++)
        {
            if (candidates.Exists(x => x[i].FixCharForDictonry() == word[i].FixCharForDictonry()))
            {
                candidates = candidates.Where(x => x[i].FixCharForDictonry() == word[i].FixCharForDictonry()).ToList();
                if (i + 1 == word.Length)
                {
                    // The returned entry may differ from the input in characters that
                    // FixCharForDictonry treats as equal.
                    return candidates[0];
                }
            }
            else
                return word;
        }
        return word;
    }

    public void Delete(string word)
    {
        if(Check(word) == false)
        {
            return;
        }

        // Uses the stored spelling, because Remove needs an exact match and the input may differ
        // from it.
        word = CheckSpell(word);
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        subDictinries.First(x => x.Letter == word[0].ChangeLetterToEnum()).Words.Remove(word);
    }

    /// <summary>
    /// Returns the entries that begin with the given word, compared by normalized characters. The
    /// input is not passed through FixFarsiString.
    /// </summary>
    public List<string> SimilarWord(string word)
    {
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        var candidates = subDictinries.First(x => x.Letter == word[0].ChangeLetterToEnum()).Words;
        for (int i = 0; i < word.Length; i++)
        {
            // The length test drops entries shorter than the prefix before they are indexed at i.
            candidates = candidates.Where(x => x.Length > i && x[i].FixCharForDictonry() == word[i].FixCharForDictonry()).ToList();
        }
        return candidates;
    }

    /// <summary>
    /// Letters act as a multiset. With [A, B, A], the word ABA is accepted, while ABB fails at its
    /// third letter because only one B was supplied.
    /// </summary>
    public List<string> AvailableWordsForWithLetters(List<AlphabetLetters> letters)
    {
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        List<AlphabetLetters> distinctLetters = new List<AlphabetLetters>();
        foreach (var item in letters)
        {
            if (!distinctLetters.Contains(item))
            {
                distinctLetters.Add(item);
            }
        }

        var candidates = new List<string>();
        // A word can only be spelled if its first letter is among the given letters, so only those
        // lists are gathered.
        foreach (var let in distinctLetters)
        {
            candidates.AddRange(subDictinries.First(x => x.Letter == let).Words);
        }
        candidates = candidates.Where(x => x.Length <= letters.Count).ToList();
        List<string> result = new List<string>();
        foreach (var item in candidates)
        {
            // A fresh copy for each word, so letters consumed by one word stay available to the
            // next.
            var copy = letters.ToList();
            bool fine = true;
            string fixedWord = string.Empty;
            foreach (var let in item)
            {
                // The result holds the normalized form, not the stored entry.
                fixedWord += let.FixCharForDictonry();
                if (copy.Exists(x => x == let.ChangeLetterToEnum()))
                {
                    copy.Remove(copy.First(x => x == let.ChangeLetterToEnum()));
                }
                else
                {
                    fine = false;
                    break;
                }
            }
            if (fine)
                result.Add(fixedWord);
        }

        return result;
    }

    public void Add(string word)
    {
        // Normalized before Check, so the stored form matches the form that later lookups use.
        word = word.FixFarsiString();
        if (Check(word))
        {
            return;
        }
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        subDictinries.First(x => x.Letter == word[0].ChangeLetterToEnum()).AddWord(word);
    }

    /// <summary>
    /// Sum of the entry counts across all sub-dictionaries.
    /// </summary>
    public int AvailableWords()
    {
        if (subDictinries == null)
        {
            subDictinries = GetComponentsInChildren<SubDictinry>();
        }
        int res = 0;
        foreach (var item in subDictinries)
        {
            res += item.Words.Count;
        }
        return res;
    }
}
