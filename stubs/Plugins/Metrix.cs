// Stand-in for the Metrix analytics plug-in (ir.metrix.unity.Metrix), with only the calls Analytics makes.
// Each event it is given is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ir.metrix.unity
{
    public static class Metrix
    {
        public static void NewEvent(string slug, Dictionary<string, string> attributes)
        {
            Debug.Log("Metrix: Event " + slug + " " + string.Join(", ", attributes.Select(x => x.Key + "=" + x.Value)));
        }

        public static void NewRevenue(string slug, double amount, int currency)
        {
            Debug.Log("Metrix: Revenue " + slug + " " + amount + " currency " + currency);
        }
    }
}
