/*
 * Lists one card per achievement in a grid. The cards are built once, on the first enable, and are
 * reordered and refreshed on every enable and after every claim. Each card is matched to its
 * achievement by Type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIAchivmentWindow : UIWindow
{

	public UIAchivmentCard AchivmentCardPrefab;

	public Transform ContentParent;

	public List<Achivment> order = new List<Achivment > ();

	bool IsInit;

	Vector3 mFirstPos;

	List<UIAchivmentCard > mItems = new List<UIAchivmentCard > ();

	private void OnEnable()
	{
		// Init runs once; Refresh runs every time the window is enabled.
		if (!IsInit) Init();
		Refresh();
	}

	void Init()
	{
		// Saved so that Refresh can put the content back at its starting scroll position.
		mFirstPos = ContentParent.position;

		foreach(var achivment in AchivmentManager.Instance.Achivments)
		{
			var card = Instantiate(AchivmentCardPrefab, ContentParent);
			card.SetData(achivment);
			mItems.Add(card);
		}

		SetSize();

		IsInit = true;

		// Subscribed once here and removed in OnDestroy.
		AchivmentManager.OnAchivementClaimed += OnAchivementClaimed;
	}

	private void OnDestroy()
	{
		AchivmentManager.OnAchivementClaimed -= OnAchivementClaimed;
	}

	private void OnAchivementClaimed(Achivment achivment, AchivmentPhase phase)
	{
		Refresh();
	}

	void SetSize()
	{
		var contentRect = ContentParent as RectTransform;
		var group = ContentParent.GetComponent<GridLayoutGroup>();
		// The height is n × (spacing.y + cellSize.y) + padding.top. For example, 5 cards of height
		// 200 with spacing 20 and padding 10 give 1110.
		contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, (mItems.Count) * group.spacing.y + mItems.Count * group.cellSize.y + group.padding.top);
	}

	void Refresh()
	{
		ContentParent.position = mFirstPos;
		order.Clear();
		order.AddRange(AchivmentManager.Instance.Achivments);

		order = order.OrderBy(x => x.Progress).ToList();
		// OrderBy is stable, so completed achievements come first and each group keeps its
		// ascending Progress order from the previous sort.
		order = order.OrderBy(x => !x.IsCompleted()).ToList();

		// Walks backwards and re-parents each card, which moves it to the end of the siblings, so
		// the cards show the order reversed: the most advanced (a claimable one first), completed last.
		for (int i = order.Count - 1; i >= 0; i--)
		{
			// The cards are built in Init from the same achievement list, so each Type has a
			// matching card.
			var card = mItems.First(x => x.Achivment.Type == order[i].Type);
			card.transform.parent = null;
			card.transform.SetParent(ContentParent);
			card.Refresh();
		}
	}
}
