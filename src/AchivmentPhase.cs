/*
 * One achievement tier: its target count, coin reward and claim flag.
 */
using System;

[Serializable]
public class AchivmentPhase
{
	public int Goal;
	public int Reward;
	private bool mCalimed;

	public bool Claimed {
		get {
			return mCalimed;
		}
	}

	public void ChangeClaim(bool claim){
		mCalimed = claim;
	}
}
