/*
 * A letter with a word list; AddWord appends, duplicates included.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubDictinry : MonoBehaviour
{
    public AlphabetLetters Letter;
    public List<string> Words = new List<string>();

    public void AddWord(string word)
    {
        Words.Add(word);
    }
}
