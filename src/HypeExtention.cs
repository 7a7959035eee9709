/*
 * Decides, after a word is found, whether to show the hype UI. It always shows the UI when a found
 * cell carries a coin or when more than 30 seconds have passed since lastWordFindedTime. Otherwise
 * it rolls a chance based on word length.
 */
using UnityEngine;

public static class HypeExtention
{
	public static void CheckForHype(Word word)
	{
        foreach (var item in word.CellLetters)
        {
            if(item.HasCoin)
            {
                UIHypeManager.Instance.Show();
                return;
            }
        }

        if(Time.time - GamePlayManager.Instance.lastWordFindedTime > 30f)
        {
            UIHypeManager.Instance.Show();
            return;
        }

		// Three-letter words never trigger; 4, 5 and 6 letters give 25, 50 and 75 percent, or 100
		// when the level has exactly that many letters; any other count always triggers.
		switch (word.CellLetters.Count)
		{
		    case 3:
			    break;
		    case 4:
                RandomHype(GameManager.Instance.SelectedLevel.Letters.Count == 4 ? 100 : 25);
			    break;
		    case 5:
                RandomHype(GameManager.Instance.SelectedLevel.Letters.Count == 5 ? 100 : 50);
			    break;
		    case 6:
                RandomHype(GameManager.Instance.SelectedLevel.Letters.Count == 6 ? 100 : 75);
			    break;
            default:
                RandomHype(100f);
                break;
		}
	}

    private static void RandomHype(float percent)
    {
        // Range(0,100) on ints yields 0 to 99, so percent 25 passes for 25 of the 100 values and
        // 100 always passes.
        if(UnityEngine.Random.Range(0,100) < percent)
        {
            UIHypeManager.Instance.Show();
        }
    }

}
