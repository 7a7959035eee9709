using UnityEngine;

/// <summary>
/// Plays one-shot effects: an effect prefab is instantiated at a position and destroyed after
/// LifeTime seconds.
/// </summary>
public class FxManager : MonoBehaviour
{
	private static FxManager mInstance;
	public GameObject NextEffect;
	public GameObject WinStars;
	/// <summary>
	/// One effect per PerksType, indexed by the enum.
	/// </summary>
	public GameObject[] PerkEffects;
	public float LifeTime = 2f;

	public static FxManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	private void Awake()
	{
		mInstance = this;
	}

	public void Genrate(GameObject effect, Vector3 pos)
	{
		GameObject fx = Instantiate(effect, transform);
		fx.transform.position = pos;
		Destroy(fx, LifeTime);
	}

	public void GeneratePerkEffect(Vector3 pos, PerksType type)
	{
		Genrate(PerkEffects[(int)type], pos);
	}

	public void GenerateWinStars()
	{
		Genrate(WinStars, transform.position);
	}
}
